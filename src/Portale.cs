/*
 * A portal that hides its visual at start and shows it when ActivatePortal is called. A Player
 * entering its trigger while the visual is showing sets level 2 as current and loads the second
 * intro scene; while it is hidden, nothing happens.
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
        
        if (other.CompareTag(DatiDiGioco.TAG_PLAYER) && portalVisual.activeSelf)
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
