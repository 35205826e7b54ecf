using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using Xunit;

public class ControlTests : EngineTest
{
    [Fact]
    public void PauseActionPausesAndTheNextPressOrTogglePauseResumes()
    {
        var (panel, cam, action) = (new GameObject(), new GameObject(), new InputAction());
        var volume = new GameObject().AddComponent<Volume>();
        var vcam = cam.AddComponent<CinemachineVirtualCamera>();
        var provider = cam.AddComponent<CinemachineInputProvider>();
        var pause = Add<PauseManager>(new GameObject(), new { pauseMenuPanel = panel, postProcessVolume = volume, vcam, pauseAction = action });
        void Paused(bool paused)
        {
            Assert.Equal(paused ? 0f : 1f, Time.timeScale);
            Assert.Equal(paused, panel.activeSelf);
            Assert.Equal(paused ? 1f : 0f, volume.weight);
            Assert.Equal(paused, Cursor.visible);
            Assert.Equal(paused ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
            Assert.Equal(!paused, provider.enabled);
        }
        Time.timeScale = 0.5f;
        Host.Frame(0.1f);
        Paused(false);
        Assert.Equal(new Vector2(960, 540), Mouse.current.position);

        action.held = true;
        Host.Frame(0.1f);
        Paused(true);
        pause.TogglePause();
        Paused(false);
        pause.TogglePause();
        Host.Frame(0.1f);
        Paused(true);
        action.held = false;
        action.held = true;
        Host.Frame(0.1f);
        Paused(false);
    }

    [Fact]
    public void ToggleMapOpensAndClosesTheMapUnlessTimeIsStoppedElsewhere()
    {
        var (panel, go) = (new GameObject(), new GameObject());
        var input = go.AddComponent<PlayerInput>();
        Add<MapManager>(go, new { pannelloMappa = panel });
        Assert.False(panel.activeSelf);
        void Toggle(bool pressed) => go.SendMessage("OnToggleMap", new InputValue { isPressed = pressed });

        Time.timeScale = 0f;
        Toggle(true);
        Assert.False(panel.activeSelf);

        void Open(bool open)
        {
            Assert.Equal(open, panel.activeSelf);
            Assert.Equal(open ? 0f : 1f, Time.timeScale);
            Assert.Equal(open, Cursor.visible);
            Assert.Equal(open ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
            Assert.Equal(open ? "UI" : "Player", input.currentActionMap);
        }

        Time.timeScale = 1f;
        Toggle(true);
        Toggle(false);
        Open(true);
        Toggle(true);
        Open(false);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ZoomEasesInWhileHeldAndBackOnRelease(bool withVolume)
    {
        var (cam, player, action) = (new GameObject(), new GameObject(), new InputAction());
        var vcam = cam.AddComponent<CinemachineVirtualCamera>();
        vcam.m_Lens.FieldOfView = 60f;
        var target = new GameObject().transform;
        target.localPosition = new Vector3(0, 1, 0);
        Volume volume = withVolume ? new GameObject().AddComponent<Volume>() : null;
        var vignette = volume?.profile.Add<Vignette>();
        Add<CameraZoom>(cam, new { vcam, giocatore = player, cameraTarget = target, volume, zoomAction = action });
        void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Host.Frame(0.1f);
        }
        void Zoomed(float fov, float z, float vignetteIntensity, bool playerShown)
        {
            Assert.Equal(fov, vcam.m_Lens.FieldOfView, 0.01f);
            Assert.Equal(z, target.localPosition.z, 0.01f);
            if (withVolume) Assert.Equal(vignetteIntensity, vignette.intensity.value, 0.01f);
            Assert.Equal(playerShown, player.activeSelf);
        }

        Time.timeScale = 0f;
        action.held = true;
        Run(1);
        Zoomed(60f, 0f, 0f, true);

        Time.timeScale = 1f;
        Run(30);
        Zoomed(7.5f, 10f, 0.5f, false);

        action.held = false;
        Run(30);
        Zoomed(60f, 0f, 0f, true);
    }

    [Theory]
    [InlineData(false, 8, 0.2f, true, true)]
    [InlineData(true, 8, 0.2f, true, false)]
    [InlineData(false, 3, 0.2f, true, false)]
    [InlineData(false, 8, -0.5f, true, false)]
    [InlineData(false, 8, 0.2f, false, false)]
    public void ControllerHitPushesOnlyFreeBodiesOnPushLayersSideways(bool kinematic, int layer, float y, bool canPush, bool pushed)
    {
        var box = new GameObject { layer = layer };
        var body = box.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        var player = Player();
        Add<BasicRigidBodyPush>(player, new { pushLayers = new LayerMask(1 << 8), canPush, strength = 2f });

        player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = box.AddComponent<Collider>(), moveDirection = new Vector3(1, y, 0.5f) });
        Assert.Equal(pushed ? new Vector3(2, 0, 1) : default, body.velocity);
    }

    [Fact]
    public void AccessoryItemExposesItsRendererAndDeletesItsRig()
    {
        var (rig, renderer) = (new GameObject(), new GameObject().AddComponent<SkinnedMeshRenderer>());
        var item = Add<AccessoryItemLogic>(new GameObject(), new { m_renderer = renderer, m_rig = rig });
        Assert.Contains(rig, SceneManager.GetActiveScene().GetRootGameObjects());

        item.DeleteRig();
        Assert.DoesNotContain(rig, SceneManager.GetActiveScene().GetRootGameObjects());
        Assert.Same(renderer, item.Renderer);
    }

    [Fact]
    public void AccessoryDestroysItsRigWhenItWakes()
    {
        var (rig, renderer) = (new GameObject(), new GameObject().AddComponent<SkinnedMeshRenderer>());
        var accessory = Add<AccessoryLogic>(new GameObject(), new { m_renderer = renderer, m_rig = rig });

        Assert.DoesNotContain(rig, SceneManager.GetActiveScene().GetRootGameObjects());
        Assert.Same(renderer, accessory.Renderer);
    }
}
