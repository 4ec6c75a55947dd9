// Stand-in for the Unity engine: the host's side. It runs the scene's frames, takes touches and
// sends the scripts their messages by name, as Unity does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
        internal static bool touched;
        internal static float touchX, touchY;

        /// <summary>Drops every object, for a fresh scene.</summary>
        public static void NewScene()
        {
            scene.Clear();
            destroyed.Clear();
            overlapping.Clear();
        }

        /// <summary>Keeps the object out of the scene, as a prefab: only its clones are live.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            scene.Remove(prefab);
        }

        /// <summary>One frame with a touch at screen point (x, y), y down from the top left.</summary>
        public static void Touch(float x, float y)
        {
            touched = true;
            touchX = x;
            touchY = y;
            Frame();
        }

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour.gameObject, behaviour, "Start", null);
            }
            CircleCollider2D[] colliders = Object.FindObjectsOfType<CircleCollider2D>();
            var overlaps = new HashSet<(Collider2D, Collider2D)>();
            foreach (CircleCollider2D a in colliders)
                foreach (CircleCollider2D b in colliders)
                    if (a != b && a.Holds(b.transform.position.x, b.transform.position.y, b.worldRadius))
                    {
                        overlaps.Add((a, b));
                        Send(a.gameObject, null, overlapping.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", b);
                    }
            overlapping = overlaps;
            // The camera shows the world's origin at the screen's centre, one unit a pixel, y up.
            CircleCollider2D hit = colliders.FirstOrDefault(c => touched && c.Holds(touchX - Screen.width / 2, Screen.height / 2 - touchY, 0));
            if (hit != null)
                Send(hit.gameObject, null, "OnMouseDown", null);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour.gameObject, behaviour, "Update", null);
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour.gameObject, behaviour, "OnGUI", null);
            touched = false;
            scene.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().ToList();
        }

        /// <summary>Calls the method of that name, private or not, on one behaviour or on all of the object's.</summary>
        static void Send(GameObject target, MonoBehaviour only, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(b => only == null || b == only))
            {
                MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
            }
        }
    }
}
