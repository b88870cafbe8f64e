// Stand-in for the Unity engine's cameras, renderers, colliders, animators and physics ray casts.
// No rendering: a camera does the real geometry of picking (perspective and orthographic), a
// ray cast hits enabled box colliders, and the host prints what is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        /// <summary>
        /// The property name is ignored and every texture goes to mainTexture, and SetFloat stores
        /// nothing; Unity sets the named shader property.
        /// </summary>
        public void SetTexture(string property, Texture texture) { mainTexture = texture; }
        public void SetFloat(string property, float value) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material[] m_Materials = { new Material() };
        public Material[] materials { get { return m_Materials; } }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour { public float intensity = 1f; }

    /// <summary>Plays nothing; keeps the name of the state last asked for.</summary>
    public class Animator : Behaviour
    {
        public string m_State;
        public void Play(string stateName) { m_State = stateName; }
    }

    public class Collider : Component { public bool enabled = true; }

    /// <summary>A box in the object's own space (centre, size), turned and scaled with it.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider2D : Behaviour { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    /// <summary>Layer names get numbers from 8 on, in the order they are first named.</summary>
    public static class LayerMask
    {
        private static readonly List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string name)
        {
            int i = s_Names.IndexOf(name);
            // An unknown name gets a new layer here, where Unity returns -1.
            if (i < 0) { s_Names.Add(name); i = s_Names.Count - 1; }
            return i;
        }
        public static string LayerToName(int layer) { return layer < s_Names.Count ? s_Names[layer] : ""; }
        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string n in names) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The default mask -1 includes the Ignore Raycast layer, which Unity's default leaves out.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, -1); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, -1); }

        /// <summary>The nearest enabled box collider on an active object of the masked layers.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (GameObject go in EngineHost.Objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.m_Components)
                {
                    if (!(c is BoxCollider box) || !box.enabled || box.m_Destroyed) continue;
                    Transform t = box.transform;
                    Quaternion inv = Quaternion.Inverse(t.rotation);
                    Vector3 scale = t.lossyScale;
                    Vector3 o = inv * (ray.origin - t.position), d = inv * ray.direction;
                    o = new Vector3(o.x / scale.x, o.y / scale.y, o.z / scale.z) - box.center;
                    d = new Vector3(d.x / scale.x, d.y / scale.y, d.z / scale.z);
                    if (!Slab(o, d, box.size * 0.5f, out float tLocal)) continue;
                    Vector3 point = t.TransformPoint(o + box.center + d * tLocal);
                    float dist = Vector3.Distance(ray.origin, point);
                    if (dist <= maxDistance && dist < hit.distance)
                        hit = new RaycastHit { collider = box, point = point, distance = dist };
                }
            }
            return hit.collider != null;
        }

        private static bool Slab(Vector3 o, Vector3 d, Vector3 half, out float tHit)
        {
            // tMin starts at 0, so a ray that starts inside a box hits it at distance 0; Unity
            // does not report colliders that contain the ray's origin.
            float tMin = 0f, tMax = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
            tHit = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f) { if (os[i] < -hs[i] || os[i] > hs[i]) return false; continue; }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            tHit = tMin;
            return true;
        }
    }

    /// <summary>
    /// Looks along its transform's forward axis; screen points are pixels from the bottom left of the
    /// host's screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public int cullingMask = -1;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                // GetComponent adds a Camera to a tagged object that has none, and FindWithTag
                // also finds inactive objects; Unity's main needs an enabled camera.
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        private void Extent(out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            halfW = halfH * aspect;
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Extent(out float halfW, out float halfH);
            float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
            Transform t = transform;
            if (orthographic)
                return new Ray(t.position + t.right * (nx * halfW) + t.up * (ny * halfH), t.forward);
            // The ray starts at the camera's position, not on the near clip plane as in Unity.
            return new Ray(t.position, t.forward + t.right * (nx * halfW) + t.up * (ny * halfH));
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Extent(out float halfW, out float halfH);
            Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float nx = v.x / halfW, ny = v.y / halfH;
            if (!orthographic) { nx /= v.z; ny /= v.z; }
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, v.z);
        }
    }
}
