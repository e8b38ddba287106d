// Stand-in for the Unity engine's uGUI components (UnityEngine.UI), UnityEvent and the editor's UnityEventTools: they hold state, draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        // The calls the scene sets (UnityEventTools): they run first, and RemoveAllListeners leaves them.
        internal readonly List<UnityAction> persistent = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction a in persistent.Concat(listeners).ToArray()) a(); }
    }
}

namespace UnityEditor.Events
{
    using UnityEngine.Events;

    /// <summary>The editor's way to set an event's persistent calls, as a scene file holds them.</summary>
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEvent unityEvent, UnityAction call) { unityEvent.persistent.Add(call); }

        public static void AddObjectPersistentListener<T>(UnityEvent unityEvent, UnityAction<T> call, T argument) where T : UnityEngine.Object
        {
            unityEvent.persistent.Add(() => call(argument));
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class UIBehaviour : MonoBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float current;
        /// <summary>
        /// Changing minValue, maxValue or wholeNumbers leaves the value as it was in this stub;
        /// Unity clamps and rounds the value again on each change.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == current) return;
                current = v;
            }
        }
    }

    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
