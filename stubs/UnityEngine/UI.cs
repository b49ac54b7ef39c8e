// Stand-in for the Unity engine's UI (UnityEngine.UI: Text, Image, Slider, GraphicRaycaster), the audio mixer
// (UnityEngine.Audio) and the analytics service (UnityEngine.Cloud.Analytics, which logs each event).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// The value stays within minValue and maxValue.
    /// </summary>
    public class Slider : MonoBehaviour
    {
        private float min;
        private float max = 1;
        private float current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, min, max); }
        }
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>
        /// The snapshot the mixer last moved to.
        /// </summary>
        public static AudioMixerSnapshot current { get; private set; }

        public void TransitionTo(float timeToReach)
        {
            current = this;
        }
    }
}

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        private static string projectId;

        public static void StartSDK(string appId)
        {
            projectId = appId;
            Debug.Log("Analytics started: " + appId);
        }

        /// <summary>
        /// Logs the event with its parameters; before StartSDK nothing is sent.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (projectId == null)
            {
                Debug.LogWarning("Analytics not started: " + customEventName + " not sent");
                return;
            }
            Debug.Log("Analytics event " + customEventName + ": " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }

        internal static void Reset()
        {
            projectId = null;
        }
    }
}
