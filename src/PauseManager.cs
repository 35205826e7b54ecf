/*
 * Toggles pause from its own input action. Pausing stops time, shows the menu panel, turns on a
 * post-process volume, frees the cursor and disables the Cinemachine input provider so the camera
 * stops reacting to the mouse. Resuming undoes each step and recentres the mouse. Start runs the
 * resume path, so each scene begins unpaused with a locked cursor. TogglePause is public, so it
 * can be called from outside as well as from Update.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using Cinemachine;
using UnityEngine.Rendering;

public class PauseManager : MonoBehaviour
{
    [Header("Riferimenti UI")]
    public GameObject pauseMenuPanel;
    public Volume postProcessVolume;

    [Header("Riferimenti Camera")]
    public CinemachineVirtualCamera vcam; // <--- TRASCINA QUI LA VIRTUAL CAMERA

    [Header("Input")]
    public InputAction pauseAction;

    private bool _isPaused = false;

    void OnEnable() => pauseAction.Enable();
    void OnDisable() => pauseAction.Disable();

    void Start()
    {
        // Also fixes timeScale at 1 when the scene begins.
        DoDeactivate();
    }

    void Update()
    {
        if (pauseAction.WasPressedThisFrame())
        {
            TogglePause();
        }
    }

    public void TogglePause()
    {
        _isPaused = !_isPaused;

        if (_isPaused) DoActivate();
        else DoDeactivate();
    }

    void DoActivate()
    {
        _isPaused = true;
        Time.timeScale = 0f;
        
        pauseMenuPanel.SetActive(true);
        if (postProcessVolume != null) postProcessVolume.weight = 1; 

        // --- 1. APRI IL MOUSE ---
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        // --- 2. CONGELA LA CAMERA ---
        CinemachineInputProvider provider = vcam.GetComponent<CinemachineInputProvider>();
        if (provider != null) provider.enabled = false;
    }

    void DoDeactivate()
    {
        _isPaused = false;
        // Always sets timeScale to 1, which also lifts a pause set by MapManager if the map is
        // open.
        Time.timeScale = 1f;

        pauseMenuPanel.SetActive(false);
        if (postProcessVolume != null) postProcessVolume.weight = 0;

        // --- 1. CHIUDI IL MOUSE ---
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // --- 2. CENTRA IL MOUSE (Per evitare scatti) ---
        if (Mouse.current != null)
        {
            // On a 1920x1080 screen, this warps the mouse to (960, 540).
            Mouse.current.WarpCursorPosition(new Vector2(Screen.width / 2f, Screen.height / 2f));
        }

        // --- 3. RIATTIVA LA CAMERA ---
        CinemachineInputProvider provider = vcam.GetComponent<CinemachineInputProvider>();
        if (provider != null) provider.enabled = true;
    }
}
