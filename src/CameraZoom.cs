/*
 * While the zoom action is held, this narrows the virtual camera's field of view, slides the
 * camera target forward, raises a URP vignette and hides the player object. When the action is
 * released, all of these ease back to their starting values. Start records those starting values
 * once. Update then eases toward either the zoomed or the default set on every frame. Frames run
 * while time is scaled to zero are skipped, so the effect freezes under the pause or map screens.
 */
using UnityEngine;
using Cinemachine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.InputSystem;

public class CameraZoom : MonoBehaviour
{
    [Header("Riferimenti")]
    public CinemachineVirtualCamera vcam;
    public GameObject giocatore; // <--- AGGIUNTO: Trascina qui il corpo del giocatore
    public Transform cameraTarget;
    public Volume volume;

    [Header("Impostazioni Zoom")]
    public float zoomFactor = 8f;
    public float velocitaTransizione = 8f;
    public float intensitaVignettaZoom = 0.5f;

    [Header("Spostamento Mirino")]
    public float distanzaAvanti = 10f;

    [Header("Input")]
    public InputAction zoomAction;

    // Variabili private
    private float fovDefault;
    private float fovZoom;
    private Vector3 posizioneOriginaleTarget;
    private Vignette vignette;

    void OnEnable() => zoomAction.Enable();
    void OnDisable() => zoomAction.Disable();

    void Start()
    {
        if (vcam == null) vcam = GetComponent<CinemachineVirtualCamera>();

        fovDefault = vcam.m_Lens.FieldOfView;
        // This is the zoomed lens. For example, a 60 degree starting field of view with zoomFactor
        // 8 zooms to 60 / 8 = 7.5 degrees.
        fovZoom = fovDefault / zoomFactor;

        if (cameraTarget != null)
        {
            posizioneOriginaleTarget = cameraTarget.localPosition;
        }

        // The vignette is optional. Without a volume, or without a Vignette override in its
        // profile, vignette stays null and only the field of view and the target move.
        if (volume != null && volume.profile.TryGet<Vignette>(out vignette))
        {
            vignette.intensity.value = 0f;
        }
    }

    void Update()
    {
        if (Time.timeScale == 0) return;
        if (cameraTarget == null) return;

        bool isZooming = zoomAction.IsPressed();

        // --- 1. GESTIONE VISIBILITÀ PLAYER ---
        // Se stiamo zoomando, NASCONDIAMO il player (così il mirino scompare)
        // Se non stiamo zoomando, lo mostriamo
        if (giocatore != null)
        {
            // SetActive(false) disables every component on the player object, so it neither
            // renders nor runs its scripts while zoomed.
            giocatore.SetActive(!isZooming);
        }

        // --- 2. GESTIONE MIRINO ---
        float fovTarget = isZooming ? fovZoom : fovDefault;
        float vignettaTarget = isZooming ? intensitaVignettaZoom : 0f;

        Vector3 posizioneTargetVoluta = isZooming 
            ? posizioneOriginaleTarget + Vector3.forward * distanzaAvanti 
            : posizioneOriginaleTarget;

        // Animazione
        vcam.m_Lens.FieldOfView = Mathf.Lerp(vcam.m_Lens.FieldOfView, fovTarget, Time.deltaTime * velocitaTransizione);
        // Each frame covers a fraction of the remaining gap. At 60 fps with speed 8, that is about
        // 13 percent, so values approach the target smoothly without snapping to it.
        cameraTarget.localPosition = Vector3.Lerp(cameraTarget.localPosition, posizioneTargetVoluta, Time.deltaTime * velocitaTransizione);

        if (vignette != null)
            vignette.intensity.value = Mathf.Lerp(vignette.intensity.value, vignettaTarget, Time.deltaTime * velocitaTransizione);
    }
}
