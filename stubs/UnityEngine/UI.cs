// Stand-in for the Unity engine, written from what src/ calls: UI, sprites, animators and effects.
// Nothing is drawn or played; each keeps what the scripts set so that it can be read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        public EventSystem() => current = this;

        /// <summary>True in a frame whose tap landed on a UI button.</summary>
        public bool IsPointerOverGameObject() => Input.tap && Input.onUi;
    }
}
