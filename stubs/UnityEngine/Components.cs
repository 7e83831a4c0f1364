// Stand-in for the Unity engine: the plain built-in components (Camera, renderers, audio, animation, particles, colliders) and Physics/Graphics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect => pixelHeight == 0 ? 1f : pixelWidth / (float)pixelHeight;

        static IEnumerable<Camera> Live()
        {
            foreach (var go in GameObject.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.m_Components)
                        if (c is Camera cam && cam.enabled) yield return cam;
        }
        public static Camera main
        {
            get { foreach (var cam in Live()) if (cam.gameObject.tag == "MainCamera") return cam; return null; }
        }
        public static Camera current => null;
        public static Camera[] allCameras => new List<Camera>(Live()).ToArray();
        public static int allCamerasCount => allCameras.Length;

        public void Render() { }

        // Viewport (0..1, z = distance along the view) to world and back, for orthographic and perspective views.
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * v.z;
            var local = new Vector3((v.x * 2 - 1) * halfH * aspect, (v.y * 2 - 1) * halfH, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * local.z;
            if (halfH == 0) halfH = 1e-6f;
            return new Vector3((local.x / (halfH * aspect) + 1) / 2, (local.y / halfH + 1) / 2, local.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s)
        {
            var r = pixelRect;
            return new Vector3(r.width == 0 ? 0 : (s.x - r.x) / r.width, r.height == 0 ? 0 : (s.y - r.y) / r.height, s.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v)
        {
            var r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Ray ViewportPointToRay(Vector3 v)
        {
            var near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            var far = ViewportToWorldPoint(new Vector3(v.x, v.y, farClipPlane));
            var d = far - near;
            return new Ray(near, d / d.magnitude);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
    }

    public class Renderer : Component
    {
        Material[] m_Materials;
        bool m_Own;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// This is true whenever the renderer is enabled and its object is active. Unity reports
        /// true only when some camera sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// This stub always returns an empty box at the object's position. Unity returns
        /// world-space bounds that enclose the rendered geometry.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        // A renderer of a placeholder stands in for one whose materials are not known: it has a few blank ones.
        Material[] Shared
        {
            get
            {
                if (m_Materials == null)
                {
                    m_Materials = new Material[gameObject != null && gameObject.m_Placeholder ? gameObject.PrefabCount(g => g.m_RendererMaterials, 8) : 0];
                    for (int i = 0; i < m_Materials.Length; i++) m_Materials[i] = new Material(Shader.Find("Standard")) { name = name + " " + i };
                }
                return m_Materials;
            }
        }
        // As in Unity, material/materials give this renderer its own copies on first use; shared* do not.
        Material[] Own
        {
            get
            {
                var mats = Shared;
                if (!m_Own)
                {
                    for (int i = 0; i < mats.Length; i++) if (mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
                    m_Own = true;
                }
                return mats;
            }
        }
        public Material sharedMaterial { get => Shared.Length > 0 ? Shared[0] : null; set { SetFirst(value); m_Own = false; } }
        public Material material { get => Own.Length > 0 ? Own[0] : null; set { SetFirst(value); m_Own = true; } }
        public Material[] sharedMaterials { get => (Material[])Shared.Clone(); set { m_Materials = Copy(value); m_Own = false; } }
        public Material[] materials { get => (Material[])Own.Clone(); set { m_Materials = Copy(value); m_Own = true; } }

        void SetFirst(Material m)
        {
            if (Shared.Length == 0) m_Materials = new Material[1];
            m_Materials[0] = m;
        }
        static Material[] Copy(Material[] value) => value == null ? new Material[0] : (Material[])value.Clone();
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
        /// <summary>
        /// Here mesh and sharedMesh are the same object. In Unity, reading mesh gives this filter
        /// its own copy of the shared mesh.
        /// </summary>
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    // Keeps the play state: a clip plays from Play until Stop, or until its length has passed when it does not loop.
    public class AudioSource : Behaviour
    {
        bool m_Playing, m_Paused;
        float m_Started, m_PausedAt;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public float time
        {
            get => m_Playing ? (m_Paused ? m_PausedAt : Time.time - m_Started) : 0f;
            set => m_Started = Time.time - value;
        }
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                if (!loop && clip != null && clip.length > 0 && Time.time - m_Started >= clip.length / Math.Max(0.01f, Math.Abs(pitch))) m_Playing = false;
                return m_Playing;
            }
        }
        public void Play()
        {
            if (clip == null) return;
            m_Playing = true; m_Paused = false; m_Started = Time.time;
        }
        /// <summary>
        /// The delay is ignored and the clip starts at once. Unity delays the start by the given
        /// number of samples.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); m_Started += delay; }
        /// <summary>
        /// Nothing is played here. Unity plays the clip once on this source, scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (m_Playing && !m_Paused) { m_Paused = true; m_PausedAt = Time.time - m_Started; } }
        public void UnPause() { if (m_Paused) { m_Paused = false; m_Started = Time.time - m_PausedAt; } }
        /// <summary>
        /// This stub does nothing. Unity creates a temporary object with an AudioSource at the
        /// position and plays the clip there.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal bool m_Playing;
        internal float m_StartTime;
        internal float m_Time;
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get => m_Playing; set => m_Playing = value; }
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 1f;
        float Playhead => m_Time + (Time.time - m_StartTime) * speed;
        // A state that is not kept playing ends at its clip's end and rewinds, as the engine does each frame.
        public float time
        {
            get => Running ? Playhead : m_Time;
            set { m_Time = value; m_StartTime = Time.time; }
        }
        public float normalizedTime { get => length <= 0 ? 0 : time / length; set => time = value * length; }
        internal bool Running
        {
            get
            {
                if (!m_Playing) return false;
                var mode = wrapMode == WrapMode.Default ? m_Owner.wrapMode : wrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
                float t = Playhead;
                if (speed >= 0 ? t >= length : t <= 0) { m_Playing = false; m_Time = 0; }
                return m_Playing;
            }
        }
    }

    // Legacy animation: states by clip name; a state plays for its clip's length (ClampForever and Loop keep playing).
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;
        // On a placeholder the default clip stands in for the prefab's: the first its bundle lists, else a blank one.
        public AnimationClip clip
        {
            get { if (m_Clip == null && gameObject != null && gameObject.m_Placeholder) m_Clip = Listed().FirstOrDefault() ?? new AnimationClip { name = "Default" }; return m_Clip; }
            set => m_Clip = value;
        }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }

        AnimationState State(string name, bool make)
        {
            foreach (var s in m_States) if (s.name == name) return s;
            if (clip != null && clip.name == name) make = true;
            if (!make && !(gameObject != null && gameObject.m_Placeholder)) return null;
            var c = clip != null && clip.name == name ? clip : Listed().FirstOrDefault(l => l.name == name) ?? new AnimationClip { name = name };
            var state = new AnimationState { m_Owner = this, name = name, clip = c, wrapMode = c.wrapMode };
            m_States.Add(state);
            return state;
        }
        // The clips that a placeholder's bundle lists for this object (NAME.clips, "PATH/CLIP:SECONDS"), in order.
        IEnumerable<AnimationClip> Listed() => (gameObject?.ListedBelow(g => g.m_Clips) ?? new Dictionary<string, int>())
            .Where(c => !c.Key.Contains('/')).Select(c => new AnimationClip { name = c.Key, length = c.Value });
        public AnimationState this[string name] => State(name, false);
        public IEnumerator GetEnumerator() => m_States.ToArray().GetEnumerator();

        public bool isPlaying { get { foreach (var s in m_States) if (s.Running) return true; return false; } }
        public bool IsPlaying(string name) { var s = State(name, false); return s != null && s.Running; }

        public bool Play() => Play(PlayMode.StopSameLayer);
        public bool Play(PlayMode mode)
        {
            if (clip == null && m_States.Count == 0 && !(gameObject != null && gameObject.m_Placeholder)) return false;
            return Play(clip != null ? clip.name : m_States.Count > 0 ? m_States[0].name : "Default", mode);
        }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = State(animation, false);
            if (s == null) return false;
            foreach (var other in m_States) if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) other.m_Playing = false;
            s.m_Time = s.speed < 0 ? s.length : 0; s.m_StartTime = Time.time; s.m_Playing = true;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        /// <summary>
        /// The switch is immediate and fadeLength is ignored. Unity fades the other states out over
        /// that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
        /// <summary>
        /// The animation starts at once here, and the state itself is returned. Unity waits for the
        /// playing animations to finish and returns a new copy of the state.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation, false); }
        public AnimationState PlayQueued(string animation, QueueMode queue) => PlayQueued(animation);
        /// <summary>
        /// Weights are never changed here. Unity blends the animation toward the target weight.
        /// </summary>
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }
        public void Stop() { foreach (var s in m_States) { s.m_Playing = false; s.m_Time = 0; } }
        public void Stop(string name) { var s = State(name, false); if (s != null) { s.m_Playing = false; s.m_Time = 0; } }
        public void Rewind() { foreach (var s in m_States) s.time = 0; }
        public void Rewind(string name) { var s = State(name, false); if (s != null) s.time = 0; }
        public void Sample() { }
        public void AddClip(AnimationClip clip, string newName)
        {
            var s = State(newName, true);
            s.clip = clip;
        }
        public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
        public AnimationClip GetClip(string name) => State(name, false)?.clip;
        public int GetClipCount() => m_States.Count;
    }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime, m_Length;
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public bool IsName(string name) => m_Name == name;
    }

    // Keeps the parameters it is given and the state it was told to play (one second per state, no graph).
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        string m_State = "";
        float m_StateStart;
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; m_StateStart = Time.time - normalizedTime; }
        /// <summary>
        /// The state changes at once here, with no transition time as there is in Unity.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        /// <summary>
        /// A trigger stays set here until ResetTrigger. In Unity, a transition that uses the
        /// trigger clears it.
        /// </summary>
        public void SetTrigger(string name) => m_Params[name] = true;
        public void ResetTrigger(string name) => m_Params[name] = false;
        public void SetBool(string name, bool value) => m_Params[name] = value;
        public bool GetBool(string name) => m_Params.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => m_Params[name] = value;
        public int GetInteger(string name) => m_Params.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => m_Params[name] = value;
        public float GetFloat(string name) => m_Params.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { m_Name = m_State, m_Length = 1f, m_NormalizedTime = (Time.time - m_StateStart) * speed };
        public void Rebind() { }
        public void Update(float deltaTime) { }
    }
    public class RuntimeAnimatorController : Object { }

    // Keeps its play state and settings; the particles themselves are not simulated.
    public class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;
        float m_Started;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public float time => m_Playing ? Time.time - m_Started : 0f;
        /// <summary>
        /// This stub always returns zero. Unity gives the number of live particles.
        /// </summary>
        public int particleCount => 0;
        public bool isPlaying
        {
            get
            {
                if (m_Playing && !loop && Time.time - m_Started >= duration) m_Playing = false;
                return m_Playing && !m_Paused;
            }
        }
        public bool isStopped => !isPlaying && !m_Paused;
        public bool isPaused => m_Paused;
        public bool IsAlive() => IsAlive(true);
        /// <summary>
        /// The argument is ignored and so are children. Unity also counts children and particles
        /// that are still alive after emission has stopped.
        /// </summary>
        public bool IsAlive(bool withChildren) => isPlaying;

        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in Systems(withChildren)) { if (!p.m_Paused) p.m_Started = Time.time; p.m_Playing = true; p.m_Paused = false; } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var p in Systems(withChildren)) { p.m_Playing = false; p.m_Paused = false; } }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (var p in Systems(withChildren)) if (p.m_Playing) p.m_Paused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Only BoxCollider overrides this, so no other collider type ever reports a hit. In Unity,
        /// sphere, capsule and mesh colliders are hit too.
        /// </summary>
        internal virtual bool Hit(Ray ray, float maxDistance, out float distance) { distance = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        // Ray against the box in its own space (slab test), distance measured in world space.
        internal override bool Hit(Ray ray, float maxDistance, out float distance)
        {
            distance = 0;
            var t = transform;
            var o = t.InverseTransformPoint(ray.origin) - center;
            var d = t.InverseTransformPoint(ray.origin + ray.direction) - t.InverseTransformPoint(ray.origin);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f) { if (oo[i] < -hh[i] || oo[i] > hh[i]) return false; continue; }
                float t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < Math.Max(tmin, 0)) return false;
            distance = Math.Max(tmin, 0);
            return distance <= maxDistance;
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal float m_Distance;
        public Collider collider => m_Collider;
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        public Vector3 point { get => m_Point; set => m_Point = value; }
        public float distance { get => m_Distance; set => m_Distance = value; }
        public Vector3 normal { get; set; }
    }

    // Rays against the box colliders of active objects.
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static RaycastHit[] RaycastAll(Ray ray) => RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => RaycastAll(ray, maxDistance, DefaultRaycastLayers);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            float len = ray.direction.magnitude;
            if (len == 0) return hits.ToArray();
            ray.direction = ray.direction / len;
            foreach (var go in GameObject.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.m_Components)
                    if (c is Collider col && col.enabled && col.Hit(ray, maxDistance, out float dist))
                        hits.Add(new RaycastHit { m_Collider = col, m_Distance = dist, m_Point = ray.GetPoint(dist) });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
    }

    // Nothing is drawn: blits are no-ops.
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets) { }
    }
}
