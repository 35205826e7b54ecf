/*
 * A portal that hides its visual at start and shows it when ActivatePortal is called. Any Player
 * entering its trigger sets level 2 as current and loads the second intro scene, whether or not
 * the visual is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portale : MonoBehaviour
{
    public DatiDiGioco dati;
    public GameObject portalVisual;

    void Start()
    {
        if (portalVisual != null)
        {
            portalVisual.SetActive(false);
        }
    }

    public void ActivatePortal()
    {
        if (portalVisual != null)
        {
            portalVisual.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger rilevato!");
        Debug.Log("portalVisual.activeSelf  " + portalVisual.activeSelf);
        Debug.Log("other.CompareTag(DatiDiGioco.TAG_PLAYER)  " + other.CompareTag(DatiDiGioco.TAG_PLAYER));
        
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER))
        {
            CaricaLivelloSuccessivo();
        }
    }

    void CaricaLivelloSuccessivo()
    {
        // Level 2 is recorded before the intro loads, and Intro2Script sets the same value again
        // when leaving the intro.
        dati.SCENE_ACTUAL = DatiDiGioco.SCENE_LEVEL_2;
        Debug.Log("Passaggio al Livello 2 in corso...");
        SceneManager.LoadScene(DatiDiGioco.SCENE_INTRO_2);
    }
}
