// Stand-in for the Unity engine (not the engine itself): the components that the scripts use,
// holding their state only. Nothing is simulated, drawn or played: a Rigidbody keeps its values,
// an AudioSource remembers what it was asked to play, an Animation or Animator the state it is in.
// Contacts are not computed; the host sends the contact messages through SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse = 1 }
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public float mass = 1;
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
        // No simulation: an impulse changes the velocity, which nothing moves by.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 center;
        protected virtual Vector3 Size => Vector3.zero;
        /// <summary>
        /// Rotation is ignored here, whereas Unity's bounds is the axis-aligned box around the
        /// rotated collider.
        /// </summary>
        public Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, Size));
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 Size => size;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        protected override Vector3 Size => Vector3.one * radius * 2;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2;
        protected override Vector3 Size => new Vector3(radius * 2, height, radius * 2);
        // Grounded while a collider lies just under its feet.
        public bool isGrounded => Physics.Raycast(bounds.center + Vector3.down * (height / 2 - 0.01f), Vector3.down, out _, 0.1f);
        /// <summary>
        /// Moves by the whole motion with no collision checks, unlike Unity, whose Move stops at
        /// colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) { if (enabled) transform.position += motion; }
    }

    public class Collider2D : Behaviour { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
    }

    public class Collision
    {
        public Collider collider { get; }
        public ContactPoint[] contacts { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        /// <summary>Host side: the contact with another collider, as the engine reports it.</summary>
        public Collision(Collider other, params ContactPoint[] contacts) { collider = other; this.contacts = contacts; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        /// <summary>Host side.</summary>
        public Collision2D(Collider2D other) { collider = other; }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; }
        public Vector3 point { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        /// <summary>Host side.</summary>
        public ControllerColliderHit(Collider other, Vector3 point) { collider = other; this.point = point; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public class Animator : Behaviour
    {
        string state = "";
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// The state changes at once here; in Unity, GetCurrentAnimatorStateInfo shows a played
        /// state only after the animator next updates.
        /// </summary>
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class AnimationClip : Object
    {
        /// <summary>Host side: the engine reads it from the clip's data.</summary>
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1, time, length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public WrapMode wrapMode;

        public void AddClip(AnimationClip clip, string newName) =>
            states[newName] = new AnimationState { name = newName, length = clip.length };
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing == name;

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation))
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            // Nothing advances time, so a clip stays playing until Stop; in Unity, a clip that
            // does not loop stops at its end.
            playing = animation;
            return true;
        }
        /// <summary>
        /// Switches at once with no blend, unlike Unity's CrossFade, which fades between clips over
        /// time.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public void Stop() => playing = null;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Host side: what was played last, as there is no audio.</summary>
        public AudioClip lastPlayed;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false here, as no audio runs; in Unity it clears when the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void PlayOneShot(AudioClip c) => lastPlayed = c;
    }

    public class Camera : Behaviour { }

    public class Material : Object { }
    public class Texture : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    // The phone's Java side: each call is logged.
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) =>
            Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            // Other return types give their default here instead of any value from Java.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasPath;
        public float speed = 3.5f;
        public Vector3 destination { get => hasPath ? target : transform.position; set { target = value; hasPath = pathPending = true; } }
        // A path set is pending, and its remaining distance 0, until the agent's next step.
        public bool pathPending { get; private set; }
        public float remainingDistance => hasPath && !pathPending ? Vector3.Distance(transform.position, target) : 0;
        // While enabled it goes straight to its destination.
        internal void Step(float dt)
        {
            pathPending = false;
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, target, speed * dt);
        }
    }
}
