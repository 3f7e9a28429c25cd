// Stand-in for the Unity engine (UnityEngine): rendering, light, camera, particles, animation and audio
// as plain holders of their state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public sealed class Sprite : Object { }
    /// <summary>
    /// Every clip lasts one second unless a test sets its length; in Unity the length comes from
    /// the clip's audio data and cannot be set.
    /// </summary>
    public sealed class AudioClip : Object { public float length = 1; }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; textures = new Dictionary<string, Texture>(source.textures); }
        public void SetTexture(string propertyName, Texture value) => textures[propertyName] = value;
        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [System.NonSerialized] internal bool visible;
        public Material sharedMaterial;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        public bool receiveShadows = true;
        // Like Unity, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (sharedMaterial == null || !ownMaterial) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
        [System.NonSerialized] bool ownMaterial;
    }
    public class MeshRenderer : Renderer { }

    public sealed class Light : Behaviour
    {
        public Color color = Color.white;
    }
    public sealed class Projector : Behaviour { }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var cameras = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToList();
                // With no enabled camera tagged MainCamera, this falls back to the first enabled
                // camera of any tag, where Unity gives null.
                return cameras.FirstOrDefault(c => c.tag == "MainCamera") ?? cameras.FirstOrDefault();
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        internal string current, next;
        internal float fadeEnd;
        readonly Dictionary<AvatarIKGoal, (Vector3 position, float weight, Quaternion rotation)> ik = new Dictionary<AvatarIKGoal, (Vector3, float, Quaternion)>();

        public void Play(string stateName) => Play(stateName, -1, 0);
        /// <summary>
        /// Layer and normalizedTime are ignored, and the state changes at once; Unity plays the
        /// state on the given layer from the given point.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { current = stateName; next = null; }
        public void CrossFade(string stateName, float transitionDuration) { Settle(); next = stateName; fadeEnd = Time.time + transitionDuration; }
        void Settle() { if (next != null && Time.time >= fadeEnd) { current = next; next = null; } }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { Settle(); return new AnimatorStateInfo { state = current }; }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { Settle(); return new AnimatorStateInfo { state = next }; }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ik.TryGetValue(goal, out var v); ik[goal] = (goalPosition, v.weight, v.rotation); }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ik.TryGetValue(goal, out var v); ik[goal] = (v.position, value, v.rotation); }
        /// <summary>
        /// The rotation weight is dropped here; Unity keeps it and blends the IK rotation by it.
        /// </summary>
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ik.TryGetValue(goal, out var v); ik[goal] = (v.position, v.weight, goalRotation); }
        public Vector3 GetIKPosition(AvatarIKGoal goal) => ik.TryGetValue(goal, out var v) ? v.position : Vector3.zero;
        public float GetIKPositionWeight(AvatarIKGoal goal) => ik.TryGetValue(goal, out var v) ? v.weight : 0;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public float minDistance = 1, maxDistance = 500;
        [System.NonSerialized] bool playing;
        [System.NonSerialized] float startedAt;
        // A clip that does not loop stops by itself when its length has played.
        public bool isPlaying => playing && clip != null && (loop || Time.time - startedAt < clip.length);
        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
