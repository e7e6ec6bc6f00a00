// Stand-in for the Unity engine, written from what the game's scripts call: not the engine itself.
// Nothing is drawn or heard: each part keeps the value that the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [System.NonSerialized]
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Debug.Log("sound " + gameObject.name + " played"); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
