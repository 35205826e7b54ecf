/*
 * A key that starts hidden and cannot be touched. Other code switches it on through AbilitaChiave;
 * the coin and ingot pickups do this when a level's total is reached. Once it is on, the player
 * touching it is teleported to a fixed point, a message appears and a sound plays. Awake must
 * cache the collider before Start hides it, and the GameObject itself stays active throughout so
 * it can still be found and enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChiaveLivello2 : MonoBehaviour
{
    public Text fineGioco;

    [Header("Destinazione")]
    public Vector3 coordinateDestinazione; 

    [Header("Componenti da Gestire")]
    public GameObject modelloVisivo;

    private Collider mioCollider;

    [Header("AudioClip")]
    public AudioClip clip;

      // Stato interno
    private bool eAbilitata = false; // La chiave parte "dormiente"

    void Awake()
    {
        // Prendiamo il collider per disattivarlo al primo frame senza spegnere il GameObject intero
        mioCollider = GetComponent<Collider>();
    }

    void Start()
    {
        // All'avvio, la chiave si spegne SILENZIOSAMENTE.
        // Non scriviamo log qui, lo facciamo solo se la REATTIVIAMO esternamente.
        DisabilitaChiaveSilenziosamente();
    }
    // --- FUNZIONE DA CHIAMARE DA FUORI ---
    // Questa è la funzione che il tuo GameManager o un'altra chiave userà
    public void AbilitaChiave()
    {
        eAbilitata = true;

        // 1. Accendiamo il modello visuale
        if (modelloVisivo != null) modelloVisivo.SetActive(true);

        // 2. Accendiamo il collider per poterci camminare sopra
        if (mioCollider != null) mioCollider.enabled = true;

        Debug.Log("La chiave è stata ABILITATA tramite script esterno!");
    }

    // --- FUNZIONE DI INTERAZIONE ---
    void OnTriggerEnter(Collider other)
    {
        // Se non è abilitata, se non tocca il player, usciamo subito e non facciamo nulla.
        if (!eAbilitata || !other.CompareTag(DatiDiGioco.TAG_PLAYER)) return;

        EseguiTeletrasporto(other.gameObject);
    }

    // --- FUNZIONE DI TELETRASPORTO ---
    private void EseguiTeletrasporto(GameObject player)
    {
        Debug.Log("Teletrasporto in corso...");

        // Disabilitiamo temporaneamente il CharacterController per permettere la teleport fisica
        // senza conflitti di fisica (collision response).
        CharacterController cc = player.GetComponent<CharacterController>();
        if (cc != null) cc.enabled = false;

        // Muoviamo il player alle coordinate
        player.transform.position = coordinateDestinazione;

        // Riaccendiamo il CharacterController
        if (cc != null) cc.enabled = true;

        // abilitiamo la chiave
        AbilitaChiave();

        // DEBUG 
        Debug.Log("Chiave abilitata da Telestrasporto");

        // aggiorniamo la UI
        fineGioco.text = "Ecco l'Astrolabio !";

        // riproduciamo il suono
         AudioSource audioSource = GetComponent<AudioSource>();
         if (audioSource != null && clip != null)
         {
             audioSource.PlayOneShot(clip);
         }
    }

   // Funzione di spegnimento silenzioso (usata solo allo Start)
    private void DisabilitaChiaveSilenziosamente()
    {
        eAbilitata = false;
        if (modelloVisivo != null) modelloVisivo.SetActive(false);
        // Only the model and collider are turned off, which keeps this script alive so
        // AbilitaChiave can later switch the key back on.
        if (mioCollider != null) mioCollider.enabled = false;
    }
}
