// A plain stand-in for the Unity engine's physics, animation and camera: a ground plane at y = 0 and
// no colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public const float Gravity = -9.81f, SleepSpeed = 0.1f;
        public float mass = 1, drag;
        public bool useGravity = true;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.Impulse ? force / mass : force * Engine.FixedTime / mass;

        internal void Step(float dt)
        {
            bool frozenY = (constraints & RigidbodyConstraints.FreezePositionY) != 0;
            if (useGravity && !frozenY)
                velocity.y += Gravity * dt;
            if (frozenY)
                velocity.y = 0;
            velocity *= Math.Max(0, 1 - drag * dt);
            Vector3 p = transform.position + velocity * dt;
            if (p.y <= 0)
            {
                p.y = 0;
                velocity.y = Math.Max(0, velocity.y);
                // A body on the ground that is nearly still falls asleep.
                if (velocity.magnitude < SleepSpeed)
                    velocity = Vector3.zero;
            }
            transform.position = p;
        }
    }

    public static class Physics
    {
        /// <summary>There are no colliders, so nothing is hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Every clip lasts this long, since the clips themselves are art.</summary>
        public const float ClipLength = 1f;
        public string playing { get; private set; }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => playing = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = ClipLength };
        /// <summary>Play already takes effect at once here, so there is nothing to apply.</summary>
        public void Update(float deltaTime) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, aspect = 9f / 16;
        public static Camera main => Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A ray from the camera through a point of the view, (0,0) bottom left to (1,1) top right.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Transform t = transform;
            return new Ray(t.position, t.forward + t.right * ((position.x * 2 - 1) * h * aspect) + t.up * ((position.y * 2 - 1) * h));
        }
    }
}
