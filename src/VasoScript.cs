/*
 * Handles one breakable vase. The first touch by the player plays a break sound, adds one to the
 * level's broken-vase count in DatiDiGioco, updates the counter text and hides the vase 0.3
 * seconds later. The counts live in DatiDiGioco rather than in the vase, so every vase in the
 * level reads the same totals. The vase that brings the count up to the total shows the end
 * message, turns on the water object and asks a Portale in the scene to activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VasoScript : MonoBehaviour
{

    public DatiDiGioco dati;

    public Text punteggioUI;                           
    public Text messaggioFine;                         

    public AudioClip clipRottura;                      

    public GameObject water;                                                                              

    private int vasiRotti;
    private int vasiTotali;
    /// <summary>
    /// giaRotto keeps a second trigger entry during the 0.3 seconds before the vase is hidden from
    /// being counted twice.
    /// </summary>
    private bool giaRotto = false;        

        void Start(){                
        SincronizzaDati();
        AggiornaUI();                       
        // The water object starts hidden, and in this class only AttivaUscita shows it.
        water.SetActive(false);        
    }    

        void OnTriggerEnter(Collider other){
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER) && !giaRotto){
                        giaRotto = true;            

                        AudioSource audioSource = GetComponent<AudioSource>();

                        if (audioSource != null && clipRottura != null) 
                audioSource.PlayOneShot(clipRottura); 

                                    
            IncrementaVasi();
            AggiornaUI();
                                    
            // Example: with a total of 5 and four already broken, this vase makes the count 5 of 5
            // and opens the exit.
            if (vasiRotti >= vasiTotali){                
                AttivaUscita();
            }
            
            StartCoroutine(DisattivaVaso());
        }
    }

        void SincronizzaDati()
    {
        switch (dati.SCENE_ACTUAL)
        {
            case DatiDiGioco.SCENE_LEVEL_1:
                vasiRotti = dati.vasi_level_1;
                vasiTotali = dati.totVasi_level_1;
                break;
            case DatiDiGioco.SCENE_LEVEL_2:
                vasiRotti = dati.vasi_level_2;
                vasiTotali = dati.totVasi_level_2;
                break;
            case DatiDiGioco.SCENE_LEVEL_3:
                vasiRotti = dati.vasi_level_3;
                vasiTotali = dati.totVasi_level_3;
                break;
        }
    }    

        void IncrementaVasi(){        
        if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_1)
            dati.vasi_level_1++;
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_2)
            dati.vasi_level_2++;
        else if (dati.SCENE_ACTUAL == DatiDiGioco.SCENE_LEVEL_3)
            dati.vasi_level_3++;
                        
        // Reading the counts again after the increment keeps vasiRotti in step with the shared
        // value, which other vases may also have changed.
        SincronizzaDati();
    }

        void AggiornaUI(){
                if (punteggioUI != null)
            punteggioUI.text = "Vasi: " + vasiRotti.ToString() + "/" + vasiTotali.ToString();
        
    }

        void AttivaUscita(){
                if (punteggioUI != null) 
            punteggioUI.text = ""; 
        
        if (messaggioFine != null) 
            messaggioFine.text = "Vasi Recuperati !                   Torna all'Oasi ! ";

        
        water.SetActive(true);                      
        
        Portale meta = Object.FindObjectOfType<Portale>();
                if (meta != null){
            meta.ActivatePortal();
        }
    }    

    IEnumerator DisattivaVaso()
    {
        yield return new WaitForSeconds(0.3f);
        gameObject.SetActive(false);
    }
}
