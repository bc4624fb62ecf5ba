// Stand-in for Unity's UI, event system and events: only what the game's scripts call, with
// automatic up / down navigation by position. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();
        public void AddListener(Action<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public GameObject currentSelectedGameObject;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Text : MonoBehaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        public bool IsInteractable() { return interactable; }

        public void Select()
        {
            var eventSystem = FindObjectOfType<EventSystem>();
            if (eventSystem) eventSystem.currentSelectedGameObject = gameObject;
        }

        public Selectable FindSelectableOnUp() { return Nearest(1); }
        public Selectable FindSelectableOnDown() { return Nearest(-1); }

        // The nearest other interactable selectable in that vertical direction.
        Selectable Nearest(float direction)
        {
            Selectable nearest = null;
            float nearestDistance = float.MaxValue;
            foreach (var s in FindObjectsOfType<Selectable>())
            {
                float distance = (s.transform.position.y - transform.position.y) * direction;
                if (s != this && s.interactable && distance > 0 && distance < nearestDistance)
                {
                    nearest = s;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnSubmit(BaseEventData eventData) { onClick.Invoke(); }
    }
}
