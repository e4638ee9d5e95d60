// Stand-in for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems,
// UnityEngine.SceneManagement and UnityEngine.Advertisements: UI values and events, scene loads
// (run by Host at the end of the frame) and a rewarded ad that is always ready.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public abstract class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue;
        public float maxValue = 1f;
        public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        int current;
        // Only a change of value is reported.
        public int value { get { return current; } set { if (current == value) return; current = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string current = "";
        public string text { get { return current; } set { if (current == value) return; current = value; onValueChanged.Invoke(value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Host.SceneName(Host.activeScene), buildIndex = Host.activeScene }; }
        // One scene is loaded at a time, so the first loaded scene is the active one.
        public static Scene GetSceneAt(int index) { return GetActiveScene(); }
        public static void LoadScene(int sceneBuildIndex) { Host.RequestLoad(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Host.RequestLoad(Host.SceneIndex(sceneName)); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) { return true; }

        // The ad plays now; its result comes on a later frame, never inside Show.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("[ad] " + placementId + " played");
            // The callback always gets Finished, so every shown ad counts as watched to the end;
            // the real service can also report Skipped or Failed.
            Host.Later(() => showOptions?.resultCallback?.Invoke(ShowResult.Finished));
        }
    }
}
