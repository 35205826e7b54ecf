/*
 * Stand-in for the APIs of Unity's packages Input System, URP and Cinemachine, not the packages
 * themselves: only what src/ calls, plus the input the host sets.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private bool enabled, down;
        private int pressedFrame = -1;

        // Host: whether the action's control is held; going down counts as a press in the coming frame.
        public bool held
        {
            get => down;
            set
            {
                if (value && !down) pressedFrame = Host.frameCount;
                down = value;
            }
        }

        public void Enable() => enabled = true;
        public void Disable() => enabled = false;
        public bool IsPressed() => enabled && down;
        public bool WasPressedThisFrame() => IsPressed() && pressedFrame == Host.frameCount;
    }

    public class InputValue
    {
        public bool isPressed { get; set; }
    }

    public class PlayerInput : MonoBehaviour
    {
        public string currentActionMap { get; private set; }
        public void SwitchCurrentActionMap(string mapNameOrId) => currentActionMap = mapNameOrId;
    }

    public class Mouse
    {
        public static Mouse current { get; internal set; } = new Mouse();
        public Vector2 position { get; private set; }
        public void WarpCursorPosition(Vector2 position) => this.position = position;
    }

    public class Gamepad
    {
        public static Gamepad current; // host: null until a pad is connected
        public readonly ButtonControl startButton = new ButtonControl();
    }

    public class ButtonControl
    {
        private int pressedFrame = -1;
        public void Press() => pressedFrame = Host.frameCount; // host: pressed in the coming frame
        public bool wasPressedThisFrame => pressedFrame == Host.frameCount;
    }
}

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public float weight = 1f;
        public VolumeProfile profile = new VolumeProfile();
    }

    public class VolumeProfile
    {
        private readonly List<VolumeComponent> components = new List<VolumeComponent>();

        public T Add<T>() where T : VolumeComponent, new()
        {
            var c = new T();
            components.Add(c);
            return c;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class VolumeComponent { }

    public class ClampedFloatParameter
    {
        public float value;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Vignette : VolumeComponent
    {
        public ClampedFloatParameter intensity = new ClampedFloatParameter();
    }
}

namespace Cinemachine
{
    public struct LensSettings
    {
        public float FieldOfView;
    }

    public class CinemachineVirtualCamera : UnityEngine.MonoBehaviour
    {
        public LensSettings m_Lens;
    }

    public class CinemachineInputProvider : UnityEngine.MonoBehaviour { }
}
