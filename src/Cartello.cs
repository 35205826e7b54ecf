/*
 * Shows a sign's text in a scroll popup when the player enters the sign's trigger. The popup hides
 * again when the player leaves or after a timeout. One coroutine handle is shared by showing and
 * hiding, so each new show restarts the countdown and leaving cancels any countdown still running.
 */
using System.Collections; // NECESSARIO PER IL TIMER
using UnityEngine;
using UnityEngine.UI;

public class Cartello : MonoBehaviour
{
    [Header("Riferimenti UI")]
    public GameObject popupPergamena; // Oggetto Pergamena
    public Text testoPergamena;       // Testo Panel

    [Header("Impostazioni")]
    [TextArea(3, 10)]
    public string testoDaMostrare;
    
    // Variabile per quanto tempo starà aperta la pergamena
    public float tempoVisualizzazione = 10f; 

    // Stato
    private bool isPlayerInZone = false;
    
    // Variabile per gestire il processo del timer
    private Coroutine currentCoroutine;

    void Start()
    {
        // All'avvio spegniamo la pergamena
        if (popupPergamena != null) 
        {
             popupPergamena.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER))
        {
            // Skips the show while the player is already counted as inside, so a second Player
            // collider entering does not reopen or restart the popup.
            if (!isPlayerInZone)
            {
                isPlayerInZone = true;
                ShowPopup(testoDaMostrare);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER))
        {
            isPlayerInZone = false;
            HidePopup();
        }
    }

    void ShowPopup(string textToDisplay)
    {
        // Both UI references must be assigned. Otherwise nothing is shown and no timer starts.
        if (popupPergamena != null && testoPergamena != null)
        {
            // 1. Imposta il testo e apri
            testoPergamena.text = textToDisplay;
            popupPergamena.SetActive(true);

            // 2. Gestione del Timer (Auto-Hide)
            // Se c'era già un timer attivo, lo stoppiamo per resettarlo
            if (currentCoroutine != null) StopCoroutine(currentCoroutine);
            
            // Avviamo il nuovo timer per chiudere dopo X secondi
            currentCoroutine = StartCoroutine(HidePopupAfterDelay(tempoVisualizzazione));
        }
    }

    void HidePopup()
    {
        if (popupPergamena != null)
        {
             // Se esce il player, ci fermiamo subito (evitiamo conflitti con il timer)
             if (currentCoroutine != null) StopCoroutine(currentCoroutine);

             popupPergamena.SetActive(false);
             testoPergamena.text = ""; // testo vuoto  
        }
    }

    // Questa funzione aspetta e poi chiude tutto
    IEnumerator HidePopupAfterDelay(float delay)
    {
        // Runs once per show. Any later show or exit stops it first, so only the most recent show
        // can close the popup by timeout.
        yield return new WaitForSeconds(delay); 
        HidePopup();
    }
}
