/*
 * Ingot pickup. Each ingot the player touches adds 50 to the current level's coin counter in the
 * shared data and updates the score text. When the counter exactly equals the level total, it
 * shows the completion message and enables the key. The ingot then plays a sound and deactivates
 * after 0.7 seconds. The level is chosen from SCENE_ACTUAL, and the local copies are re-read from
 * the data after every change.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LingottoScript : MonoBehaviour
{
    public DatiDiGioco dati;
    public Text punteggio;
    public Text fineGioco;
    public AudioClip clip;

    /// <summary>
    /// Local copies of the shared counter and total. They are refreshed from the data, never
    /// incremented directly.
    /// </summary>
    private int moneteRaccolte;
    private int moneteTotali;
    /// <summary>
    /// Keeps a second trigger entry during the 0.7 seconds before deactivation from being
    /// counted twice.
    /// </summary>
    private bool giaRaccolto = false;

    void Start()
    {
        AggiornaRiferimentiLivello();
        AggiornaUI();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(DatiDiGioco.TAG_PLAYER) && !giaRaccolto)
        {
            giaRaccolto = true;
            AudioSource audioSource = GetComponent<AudioSource>();
            if (audioSource != null && clip != null)
            {
                audioSource.PlayOneShot(clip);
            }

            IncrementaMoneteLivello();
            AggiornaUI();

            // Equality is checked, not greater-or-equal, so completion fires only on the pickup
            // that lands exactly on the total.
            if (moneteRaccolte == moneteTotali)
            {
                if (punteggio != null)
                {
                    punteggio.text = "";
                }
                
                if (fineGioco != null)
                {
                    fineGioco.text = "Livello completato !                Cerca la chiave !";
                }

                // The key keeps its GameObject active while hidden, so FindObjectOfType can still
                // find it here.
                ChiaveLivello2 chiave = FindObjectOfType<ChiaveLivello2>();
                if (chiave != null)
                {
                    chiave.AbilitaChiave();
                }
            }

            // Deactivating the object also stops its AudioSource, so the delay lets the pickup
            // sound play for up to 0.7 seconds first.
            StartCoroutine(DisattivaLingotto());
        }
    }

    private void AggiornaRiferimentiLivello()
    {
        // If SCENE_ACTUAL is none of the three levels, no case matches and the local values are
        // left unchanged.
        switch (dati.SCENE_ACTUAL)
        {
            case DatiDiGioco.SCENE_LEVEL_1:
                moneteRaccolte = dati.monete_level_1;
                moneteTotali = dati.totMonete_level_1;
                break;
            case DatiDiGioco.SCENE_LEVEL_2:
                moneteRaccolte = dati.monete_level_2;
                moneteTotali = dati.totMonete_level_2;
                break;
            case DatiDiGioco.SCENE_LEVEL_3:
                moneteRaccolte = dati.monete_level_3;
                moneteTotali = dati.totMonete_level_3;
                break;
        }
    }

    private void IncrementaMoneteLivello()
    {
        if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_1)
        {
            // Raccogliere un lingotto vale 50 monete
            dati.monete_level_1 += 50;
        }
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_2)
        {
            dati.monete_level_2 += 50;
        }
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_3)
        {
            dati.monete_level_3 += 50;
        }

        AggiornaRiferimentiLivello();
    }

    private void AggiornaUI()
    {
        if (punteggio != null)
        {
            punteggio.text = "Monete: " + moneteRaccolte + "/" + moneteTotali;
        }
    }

    private IEnumerator DisattivaLingotto()
    {
        yield return new WaitForSeconds(0.7f);
        gameObject.SetActive(false);
    }
}
