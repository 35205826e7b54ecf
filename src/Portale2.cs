/*
 * Moves the player on from the current level when the player enters this trigger, first
 * writing the new scene name into the shared DatiDiGioco and then loading that scene.
 * CambiaLivello maps each level name to the scene that follows it, and GestisciPassaggio hands it
 * every entry: level 2 leads to Intro3, and level 3 finishes the game and returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portale2 : MonoBehaviour
{
    public DatiDiGioco dati;                

    [Header("Impostazioni Teletrasporto (Livello 2)")]
    public Vector3 coordinateTorre = new Vector3(120, 45, 80); 
    public bool usaTeletrasportoInLevel2 = true; 

    void Start()
    {       
    }

    public void ActivatePortal()
    {           
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER))
        {            
            GestisciPassaggio(other.gameObject);
        }
    }

    void GestisciPassaggio(GameObject player)
    {                       
        CambiaLivello();
    }

    void CambiaLivello()
    {
        string prossimoLivello = "";
        
        switch (dati.SCENE_ACTUAL)
        {
            case DatiDiGioco.SCENE_LEVEL_1:
                prossimoLivello = DatiDiGioco.SCENE_INTRO_2;
                Debug.Log("Cambio da Livello1 a Intro2"); 
                break;
            case DatiDiGioco.SCENE_LEVEL_2:
                prossimoLivello = DatiDiGioco.SCENE_INTRO_3;
                Debug.Log("Cambio da Livello2 a Intro3"); 
                break;
            case DatiDiGioco.SCENE_LEVEL_3:
                prossimoLivello = DatiDiGioco.SCENE_MENU; 
                dati.giocoFinito = true; 
                Debug.Log("Gioco Finito. Torno al Menu.");
                break;
        }

        // An unrecognised scene name leaves prossimoLivello empty, so nothing is saved and no
        // scene is loaded.
        if (!string.IsNullOrEmpty(prossimoLivello))
        {
            // Aggiorniamo la variabile di stato prima di caricare
            dati.SCENE_ACTUAL = prossimoLivello;
            SceneManager.LoadScene(prossimoLivello);
        }
    }
}
