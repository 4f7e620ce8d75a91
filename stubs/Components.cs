// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the
// components, physics, scenes and services that the scripts call. Plain: the wheel's physics and
// all rendering are not rebuilt; a WheelCollider's rpm, steerAngle and ground hit are values the
// scene sets, and a box collider is an upright box that ignores rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>Kept in memory for one run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class HideInInspector : Attribute { }

    /// <summary>Keeps the parameters that scripts set; no animation plays.</summary>
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name) is true;
    }

    /// <summary>
    /// Walks straight toward its destination at speed each frame, turning to face the way it goes;
    /// remainingDistance is 0 on arrival.
    /// </summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasPath;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
        }

        public float remainingDistance => hasPath ? (destination - transform.position).magnitude : 0;

        void Update()
        {
            Vector3 way = destination - transform.position;
            if (!hasPath || way.magnitude == 0) return;
            float step = speed * Time.deltaTime;
            transform.position = step >= way.magnitude ? destination : transform.position + way.normalized * step;
            if (step > 0) transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Light : Component
    {
        public float intensity = 1;
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Component
    {
        public Vector3 center;
        public float radius = 0.5f, suspensionDistance = 0.3f, steerAngle, rpm;
        public WheelHit groundHit;
        public void GetGroundHit(out WheelHit hit) => hit = groundHit;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public BoxCollider collider;
    }

    /// <summary>Rays against the box colliders of active objects. A box that holds the ray's origin is not hit.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance);
            hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
                foreach (BoxCollider box in g.components.OfType<BoxCollider>())
                {
                    Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        if (d[axis] == 0)
                        {
                            if (origin[axis] < min[axis] || origin[axis] > max[axis]) near = float.PositiveInfinity;
                            continue;
                        }
                        float a = (min[axis] - origin[axis]) / d[axis], b = (max[axis] - origin[axis]) / d[axis];
                        near = Math.Max(near, Math.Min(a, b));
                        far = Math.Min(far, Math.Max(a, b));
                    }
                    if (near >= 0 && near <= far && near <= maxDistance)
                        hits.Add(new RaycastHit { point = origin + d * near, distance = near, collider = box });
                }
            return hits.ToArray();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Destroys every root object that DontDestroyOnLoad did not keep; the host then builds the new scene.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(g);
            active = new Scene { name = sceneName };
        }
    }
}
