// Stand-in for Unity's UI, its ad service and the standard assets' cross-platform input: plain
// replacements written for the game's scripts, not Unity's code. There is no ad network here.
using System;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class VerticalLayoutGroup : MonoBehaviour { }

    public class ContentSizeFitter : MonoBehaviour { }

    public class ToggleGroup : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>No ad is ever ready, and Show calls back Failed. Only a test sets testResult: while
    /// it is set, an ad is ready and Show calls back with it.</summary>
    public static class Advertisement
    {
        public static ShowResult? testResult;

        public static bool IsReady(string placementId) => testResult.HasValue;

        public static void Show(string placementId, ShowOptions showOptions) => showOptions?.resultCallback?.Invoke(testResult ?? ShowResult.Failed);
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
    }
}
