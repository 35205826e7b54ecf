/*
 * Opens and closes a map panel from the ToggleMap action, delivered through Send Messages by a
 * PlayerInput on this object. Opening pauses time, frees the cursor and switches to the UI action
 * map. Closing reverses each of these, always setting timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class MapManager : MonoBehaviour
{
    [Header("Riferimenti UI")]
    public GameObject pannelloMappa; 

    private bool mappaAperta = false;
    private PlayerInput playerInput;

    void Awake()
    {
        playerInput = GetComponent<PlayerInput>();

        if (pannelloMappa != null) pannelloMappa.SetActive(false);
    }

    // Questa è la funzione chiamata dal "Send Messages"
    public void OnToggleMap(InputValue value)
    {
        // Se il gioco è in pausa (per Timescale 0) e la mappa è chiusa, blocca tutto.
        // Senza questo controllo, la mappa si riaprirebbe appena apri il gioco.
        if (Time.timeScale == 0 && !mappaAperta) return;

        // Only the press counts; a call reporting a release does nothing.
        if (value.isPressed)
        {
            ToggleMap();
        }
    }

    void ToggleMap()
    {
        mappaAperta = !mappaAperta;
        pannelloMappa.SetActive(mappaAperta);

        if (mappaAperta)
        {
            Time.timeScale = 0;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            // Both the "UI" and "Player" maps must exist in the PlayerInput's actions. While the
            // UI map is active, OnToggleMap arrives only if that map also has a ToggleMap action.
            if (playerInput != null) playerInput.SwitchCurrentActionMap("UI");
        }
        else
        {
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            if (playerInput != null) playerInput.SwitchCurrentActionMap("Player");
        }
    }
}
