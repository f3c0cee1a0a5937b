// Stand-in for Unity's engine, which can't be had here: the built-in components and assets the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }

        internal override Component CloneFor(GameObject owner)
        {
            Animator copy = (Animator)base.CloneFor(owner);
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake;

        public void Play() { Console.WriteLine(gameObject.name + " plays"); }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;

        public static Camera main
        {
            // Unity gives the first enabled camera tagged MainCamera. Here it is the Camera of the
            // first scene object with that tag, enabled or not, or null.
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUIStyle
    {
        public int fontSize;
    }
}
