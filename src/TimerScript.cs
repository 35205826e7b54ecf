/*
 * Counts down the current level's time, shows it as mm:ss and loads the GameOver scene when it
 * reaches zero. The starting value comes from the level's field in DatiDiGioco. Every frame the
 * whole seconds left are written back there, so reloading the level resumes from the saved time.
 * AggiungiTempo lets other objects add time, capped at MAX_TIME.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimerScript : MonoBehaviour
{
    public DatiDiGioco dati;
    public Text timeText;

    private float currentTime;
    private const float MAX_TIME = 600f; 
        private bool isGameOver = false;

    void Start()
    {
                switch (dati.SCENE_ACTUAL)
        {
            case DatiDiGioco.SCENE_LEVEL_1:
                currentTime = dati.time_level_1;
                break;

            case DatiDiGioco.SCENE_LEVEL_2:
                currentTime = dati.time_level_2;
                break;

            case DatiDiGioco.SCENE_LEVEL_3:
                currentTime = dati.time_level_3;
                break;

            // Any scene that is not a named level starts with 300 seconds, and SalvaTempo saves
            // nothing for it.
            default:
                currentTime = 300f; 
                break;
        }
    }

    void Update()
    {
                if (isGameOver) return;

                if (currentTime > 0)
        {
            currentTime -= Time.deltaTime;

                        // Clamping to zero keeps the display from going negative on the last
                        // frame; the next frame then takes the game-over branch.
                        if (currentTime < 0) 
                currentTime = 0;

            AggiornaInterfaccia();
            SalvaTempo(currentTime);
        }
        else
        {
                        isGameOver = true;

                        EseguiGameOver();
        }
    }
    void EseguiGameOver()
    {
                timeText.text = "00:00";

                        Debug.Log("Alaric è rimasto senza acqua! Caricamento GameOver...");
        SceneManager.LoadScene(DatiDiGioco.SCENE_GameOver);
    }
    public void AggiungiTempo(float quantitaSecondi)
    {
        if (isGameOver) return;

        currentTime += quantitaSecondi;

        // Example: 590 seconds left plus 30 gives 620, which is cut to 600 (10:00).
        if (currentTime > MAX_TIME)
            currentTime = MAX_TIME;

        AggiornaInterfaccia();
    }
    private void AggiornaInterfaccia()
    {
                // Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as "02:05".
                int minuti = Mathf.FloorToInt(currentTime / 60f);
        int secondi = Mathf.FloorToInt(currentTime % 60f);

                timeText.text = string.Format("{0:00}:{1:00}", minuti, secondi);
    }
    void SalvaTempo(float tempo)
    {
                // The cast drops the fraction, so 42.9 is saved as 42.
                int tempoIntero = (int)tempo;

        switch (dati.SCENE_ACTUAL)
        {
            case DatiDiGioco.SCENE_LEVEL_1:
                dati.time_level_1 = tempoIntero;
                break;
            case DatiDiGioco.SCENE_LEVEL_2:
                dati.time_level_2 = tempoIntero;
                break;
            case DatiDiGioco.SCENE_LEVEL_3:
                dati.time_level_3 = tempoIntero;
                break;
        }
    }
}
