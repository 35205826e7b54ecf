/*
 * Intro screen before level 1. After three seconds it shows a centred button and listens for
 * joypad buttons. Either input marks level 1 as current in the shared data and loads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro1Script : MonoBehaviour
{
    public DatiDiGioco dati;
    public GUIStyle stilePulsanti;
    
    private bool mostraPulsante = false;
    private float timer = 0;
    private float larghezzaPulsante = 400;
    private float altezzaPulsante = 70;

    void Update()
    {
        // Until three seconds have passed, Update returns early, so no button is drawn and joypad
        // presses are ignored.
        if (timer < 3f)
        {
            timer += Time.deltaTime;
            return;
        }

        mostraPulsante = true;

        string[] joysticks = Input.GetJoystickNames();
        // An empty first joystick name counts as no pad, so only the on-screen button works then.
        if (joysticks.Length > 0 && !string.IsNullOrEmpty(joysticks[0]))
        {
            if (PremutoTastoJoypad())
            {
                AvviaLivello1();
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
            // Centres the 400 by 70 button. On 1920x1080, x = 960 - 200 = 760 and y = 540 - 35 =
            // 505.
            float x = (Screen.width / 2) - (larghezzaPulsante / 2);
            float y = (Screen.height / 2) - (altezzaPulsante / 2);

            Rect areaPulsante = new Rect(x, y, larghezzaPulsante, altezzaPulsante);

            if (GUI.Button(areaPulsante, "Entra nell'Oasi", stilePulsanti))
            {
                AvviaLivello1();
            }
        }
    }

    void AvviaLivello1()
    {
        // Must be set before loading, because pickups in the level read SCENE_ACTUAL in Start to
        // choose their counters.
        dati.SCENE_ACTUAL = DatiDiGioco.SCENE_LEVEL_1;
        SceneManager.LoadScene(DatiDiGioco.SCENE_LEVEL_1);
    }
}
