/*
 * Shows a start button after a three-second delay and starts a new game when it is clicked or, if
 * a joypad is connected, when any joypad button is pressed. Starting resets DatiDiGioco and sets
 * SCENE_ACTUAL to "Intro1" before loading that scene, so later scripts read the right scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrologoScript : MonoBehaviour
{
    public DatiDiGioco dati;    

    public GUIStyle stilePulsanti; 

    private bool mostraPulsante = false;
    private float timer = 0f;

    void Update()
    {
        if (timer < 3f)
        {
            timer += Time.deltaTime;
        }
        else
        {
            mostraPulsante = true;

                        // A joypad counts as connected only when the first reported name is
                        // non-empty; an empty entry is skipped.
                        if (Input.GetJoystickNames().Length > 0 && !string.IsNullOrEmpty(Input.GetJoystickNames()[0]))
            {
                                if (PremutoTastoJoypad())
                {
                    AvviaGioco();
                }
            }
        }
    }    

        bool PremutoTastoJoypad()
    {
                // Polls buttons 0 to 19 by their Input Manager key names and returns true on the
                // first one pressed this frame.
                for (int i = 0; i < 20; i++)
        {
                        string nomePulsante = "joystick button " + i;
            
            if (Input.GetKeyDown(nomePulsante))
            {
                return true;
            }
        }
        return false;
    }

    void OnGUI()
    {
        if (mostraPulsante)
        {
            if (GUI.Button(new Rect(50, Screen.height / 2 - 25, 360, 90), "Inizia l'Avventura", stilePulsanti))
            {
                AvviaGioco();
            }
        }
    }    

        void AvviaGioco()
    {
                dati.Reset();
        
                dati.SCENE_ACTUAL = DatiDiGioco.SCENE_INTRO_1; 
        
        SceneManager.LoadScene(DatiDiGioco.SCENE_INTRO_1);
    }
}
