/*
 * Destroys its rig object as soon as it wakes, leaving only the renderer exposed.
 */
using UnityEngine;

public class AccessoryLogic : MonoBehaviour
{
    [SerializeField]
    private SkinnedMeshRenderer m_renderer;
    [SerializeField]
    private GameObject m_rig;
    public SkinnedMeshRenderer Renderer => m_renderer;

    void Awake()
    {
        Destroy(m_rig);
    }
}
