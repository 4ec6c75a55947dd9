// Stand-in for the Unity engine: objects and components, written from how the
// game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component does nothing in this stub, while Unity removes that component
            // from its object.
            if (obj is GameObject gameObject)
                Engine.destroyed.Add(gameObject);
        }

        /// <summary>Clones the original's whole object, every component with its field values.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var clone = new GameObject(source.name + "(Clone)");
            clone.components.Clear();
            foreach (Component component in source.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour)
                    behaviour.started = false;
                clone.components.Add(copy);
            }
            // The rotation argument is ignored here, while Unity gives the clone that rotation.
            clone.transform.position = position;
            return original is GameObject ? clone as T : (T)(Object)clone.components.First(c => c.GetType() == original.GetType());
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.scene.SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        /// <summary>In Space.Self the move is turned by eulerAngles.z degrees: at 90, up becomes left.</summary>
        public void Translate(float x, float y, float z, Space relativeTo)
        {
            // Only the z angle turns the move here, while Unity's Space.Self move follows the
            // transform's full rotation.
            double turn = relativeTo == Space.Self ? eulerAngles.z * Math.PI / 180 : 0;
            position.x += (float)(x * Math.Cos(turn) - y * Math.Sin(turn));
            position.y += (float)(x * Math.Sin(turn) + y * Math.Cos(turn));
            position.z += z;
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float worldRadius { get { return radius * transform.localScale.x; } }

        internal bool Holds(float x, float y, float margin)
        {
            float dx = x - transform.position.x, dy = y - transform.position.y;
            return dx * dx + dy * dy < (worldRadius + margin) * (worldRadius + margin);
        }
    }

    public class SpriteRenderer : Component
    {
        /// <summary>
        /// Starts as zero in every channel here, while a Unity sprite renderer's colour starts
        /// white.
        /// </summary>
        public Color color;
    }

    public class Animator : Behaviour { }

    /// <summary>A blank placeholder: no sound, only a name.</summary>
    public class AudioClip : Object { }

    /// <summary>A device stand-in: each sound played is one printed line.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip?.name);
        }
    }
}
