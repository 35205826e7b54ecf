/*
 * Intro screen before level 3. It frees the cursor at start, waits three seconds, then shows a
 * centred button and listens for joypad buttons. Either input marks level 3 as current in the
 * shared data and loads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro3Script : MonoBehaviour
{
    public DatiDiGioco dati;
    public GUIStyle stilePulsanti;
    
    private bool mostraPulsante = false;
    private float timer = 0;
    private float larghezzaPulsante = 450;
    private float altezzaPulsante = 70;

    void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void Update()
    {
        if (timer < 3f)
        {
            // For the first three seconds, only time accumulates and no input is accepted.
            timer += Time.deltaTime;
            return;
        }

        mostraPulsante = true;

        string[] joysticks = Input.GetJoystickNames();
        if (joysticks.Length > 0 && !string.IsNullOrEmpty(joysticks[0]))
        {
            if (PremutoTastoJoypad())
            {
                AvviaLivello3();
            }
        }
    }

    bool PremutoTastoJoypad()
    {
        for (int i = 0; i < 20; i++)
        {
            if (Input.GetKeyDown("joystick button " + i.ToString()))
                return true;
        }
        return false;
    }

    void OnGUI()
    {
        if (mostraPulsante)
        {
            // Centres the 450 by 70 button. On 1920x1080, x = 960 - 225 = 735 and y = 505.
            float x = (Screen.width / 2) - (larghezzaPulsante / 2);
            float y = (Screen.height / 2) - (altezzaPulsante / 2);

            Rect areaPulsante = new Rect(x, y, larghezzaPulsante, altezzaPulsante);

            if (GUI.Button(areaPulsante, "Entra nella Città", stilePulsanti))
            {
                // The cursor is hidden only on the button path. The joypad path in Update loads
                // the level with the cursor still visible and unlocked.
                Cursor.visible = false;
                AvviaLivello3();
            }
        }
    }

    void AvviaLivello3()
    {
        // Set before loading so level 3's pickups pick the level 3 counters in their Start.
        dati.SCENE_ACTUAL = DatiDiGioco.SCENE_LEVEL_3;
        SceneManager.LoadScene(DatiDiGioco.SCENE_LEVEL_3);
    }
}
