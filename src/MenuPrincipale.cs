/*
 * Draws the main menu on every OnGUI pass. When the shared data marks the game as finished, it
 * adds a summary of the three level times and their sum. It always shows a start button labelled
 * by that state and an exit button. Starting resets the data, marks the prologue as current and
 * loads it, and the gamepad Start button does the same.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem; // <--- Aggiunto per nuovo input

public class MenuPrincipale : MonoBehaviour
{
    // RIFERIMENTO AL SO
    public DatiDiGioco dati;
    public GUIStyle stilePulsanti;
    public GUIStyle stileRiepilogo;
    private bool partitaAvviata = false;
    void OnGUI() // Prima legato anche al Update (ora inserito qui)
    {
        if (dati.giocoFinito) // Gestiamo il menù della fine gioco
        {
            // visualizzo il tempo di gioco in finale
            int tempo_totale = dati.time_level_1 + dati.time_level_2 + dati.time_level_3;
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 150, 50, 300, 200));

            GUILayout.Label("COMPLIMENTI! GIOCO FINITO", stileRiepilogo);
            GUILayout.Label($"Livello 1: {dati.time_level_1}s");
            GUILayout.Label($"Livello 2: {dati.time_level_2}s");
            GUILayout.Label($"Livello 3: {dati.time_level_3}s");
            GUILayout.Space(5);
            GUILayout.Label($"TEMPO TOTALE: {tempo_totale}s");

            GUILayout.EndArea();
        }

        // On a 1920x1080 screen, the 350 by 350 area starts at (960 - 100, 540 - 50) = (860, 490).
        GUILayout.BeginArea(new Rect(Screen.width / 2 - 200 / 2, Screen.height / 2 - 100 / 2, 350, 350));
        GUILayout.BeginVertical();

        string textNuova = dati.giocoFinito ? "Rigioca" : "Nuova partita";
        // OnGUI can run several times per frame, so this check is repeated in each GUI event of
        // the frame the Start button went down; partitaAvviata lets only the first one start.
        bool inputStart = (!partitaAvviata && Gamepad.current != null && Gamepad.current.startButton.wasPressedThisFrame);

        if (GUILayout.Button(textNuova, stilePulsanti, GUILayout.Height(70)) || inputStart)
        {
            partitaAvviata = true;
            dati.Reset();
            // Reset sets SCENE_ACTUAL to the menu, so the prologue is written over it afterwards.
            dati.SCENE_ACTUAL = DatiDiGioco.SCENE_PROLOGO;
            SceneManager.LoadScene(DatiDiGioco.SCENE_PROLOGO);
        }

        GUILayout.Space(10);

        if (GUILayout.Button("Esci", stilePulsanti, GUILayout.Height(70)))
        {
            // Application.Quit has no effect inside the editor, so there only the log appears.
            Application.Quit();
            Debug.Log("Il gioco è stato chiuso");
        }

        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
