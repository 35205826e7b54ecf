/*
 * Game-over screen. It frees the cursor, waits two seconds, then shows an IMGUI button near the
 * right edge and also accepts any of the first 20 joystick buttons. Either input resets the shared
 * data and loads the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
    public DatiDiGioco dati;
    public GUIStyle stilePulsante;

    private float timer = 0;
    private bool clicAttivabile = false;
    private float larghezzaPulsante = 350;
    private float altezzaPulsante = 70;
    private float margineDestro = 50;

    void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void Update()
    {
        // For the first two seconds, Update only accumulates time, so neither the button nor the
        // joypad can leave the screen yet.
        if (timer < 2f)
        {
            timer += Time.deltaTime;
            return;
        }
        
        clicAttivabile = true;

        string[] joysticks = Input.GetJoystickNames();
        // Only the first reported joystick is checked, and an empty first name is treated as no
        // pad being present.
        if (joysticks.Length > 0 && !string.IsNullOrEmpty(joysticks[0]))
        {
            if (PremutoTastoJoypad())
            {
                TornaAlMenu();
            }
        }
    }

    bool PremutoTastoJoypad()
    {
        // Polls the key names "joystick button 0" to "joystick button 19". It returns true only on
        // the frame a press starts.
        for (int i = 0; i < 20; i++)
        {
            if (Input.GetKeyDown("joystick button " + i.ToString()))
                return true;
        }
        return false;
    }

    void OnGUI()
    {
        if (clicAttivabile)
        {
            // For example, on a 1920x1080 screen x = 1920 - 350 - 50 = 1520 and y = 540 - 35 =
            // 505.
            float x = Screen.width - larghezzaPulsante - margineDestro;
            float y = (Screen.height / 2) - (altezzaPulsante / 2);

            Rect areaPulsante = new Rect(x, y, larghezzaPulsante, altezzaPulsante);

            if (GUI.Button(areaPulsante, "Torna Al Menu", stilePulsante))
            {
                TornaAlMenu();
            }
        }
    }

    void TornaAlMenu()
    {
        // Reset sets SCENE_ACTUAL to the menu and clears all progress before the menu loads.
        dati.Reset();
        SceneManager.LoadScene(DatiDiGioco.SCENE_MENU);
    }
}
