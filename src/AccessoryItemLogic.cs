/*
 * An item that exposes its skinned mesh renderer and destroys its own rig object when asked.
 */
using UnityEngine;

public class AccessoryItemLogic : ItemLogic
{
    [SerializeField]
    private SkinnedMeshRenderer m_renderer;
    [SerializeField]
    private GameObject m_rig;
    public SkinnedMeshRenderer Renderer => m_renderer;

    public void DeleteRig()
    {
        Destroy(m_rig);
    }
}
