/*
 * Stand-in for Unity's API, not Unity itself: vectors and maths, transforms, colliders,
 * rigidbodies, audio and the asset types that src/ uses. Written from the callers in src/.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public record struct LayerMask(int value);

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    // Objects have no parents here, so the local position is the position.
    public class Transform : Component
    {
        private Vector3 current;

        public Vector3 position
        {
            get => current;
            // An enabled CharacterController keeps its own position and overrides one set directly.
            set { if (GetComponent<CharacterController>() is not { enabled: true }) current = value; }
        }

        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class CharacterController : Collider { }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (1f / mass);
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>(); // host
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioClip : Object { }
    public class SkinnedMeshRenderer : Component { }
    public class Texture2D : Object { }
}
