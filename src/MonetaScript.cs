/*
 * Coin pickup. Each coin the player touches adds 1 to the current level's coin counter in the
 * shared data and updates the score text. When the counter exactly equals the level total, it
 * clears the score, shows the completion message and enables the key. The coin then plays a sound
 * and deactivates after 0.4 seconds. The level is chosen from SCENE_ACTUAL, and the local copies
 * are re-read from the data after every change, so all coins in a scene stay in step through the
 * shared asset.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MonetaScript : MonoBehaviour
{
    public DatiDiGioco dati;
    public Text punteggio;
    public Text fineGioco;
    public AudioClip clip;

    /// <summary>
    /// Local copies of the shared counter and total. They are refreshed from the data rather than
    /// incremented here, so each coin sees pickups made by the others.
    /// </summary>
    private int moneteRaccolte;
    private int moneteTotali;
    /// <summary>
    /// Keeps a second trigger entry during the 0.4 seconds before deactivation from being
    /// counted twice.
    /// </summary>
    private bool giaRaccolta = false;

    void Start()
    {
        // Il livello è già stato impostato dal DatiDiGioco prima del caricamento
        AggiornaRiferimentiLivello();
        AggiornaUI();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(DatiDiGioco.TAG_PLAYER) && !giaRaccolta)
        {
            giaRaccolta = true;
            // Riproduci suono
            AudioSource audioSource = GetComponent<AudioSource>();
            if (audioSource != null && clip != null)
            {
                audioSource.PlayOneShot(clip);
            }

            // 1. Aggiorna il dato (+1)
            IncrementaMoneteLivello();
            
            // 2. Aggiorna la UI
            AggiornaUI();

            // 3. Controllo vittoria
            if (moneteRaccolte == moneteTotali)
            {
                // Pulisce il testo normale
                if (punteggio != null)
                {
                    punteggio.text = "";
                }
                
                // Mostra messaggio di completamento
                if (fineGioco != null)
                {
                    fineGioco.text = "Livello completato !                Cerca la chiave !";
                }

                // Cerca e abilita la chiave
                ChiaveLivello2 chiave = FindObjectOfType<ChiaveLivello2>();
                if (chiave != null)
                {
                    chiave.AbilitaChiave();
                }
            }

            // Deactivating the object also stops its AudioSource, so the delay lets the pickup
            // sound play for up to 0.4 seconds first.
            StartCoroutine(DisattivaMoneta());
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
            // For example, in level 2 with total 10, the tenth coin takes monete_level_2 from 9 to
            // 10, and the equality check then enables the key.
            dati.monete_level_1++;
        }
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_2)
        {
            dati.monete_level_2++;
        }
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_3)
        {
            dati.monete_level_3++;
        }

        // Notifica il cambiamento
        AggiornaRiferimentiLivello();
    }

    private void AggiornaUI()
    {
        if (punteggio != null)
        {
            punteggio.text = "Monete: " + moneteRaccolte + "/" + moneteTotali;
        }
    }

    private IEnumerator DisattivaMoneta()
    {
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);
    }
}
