// Stand-in for the engine's UI, scene loading, video and TextMesh Pro, not the real libraries: the
// members the scripts call, holding their values as the scripts rely on. Nothing is drawn.
using System;
using System.Linq;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public void SetNativeSize()
        {
            if (texture) ((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>() ?? gameObject.AddComponent<Image>();
    }

    public class Button : Selectable { }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Selectable
    {
        bool on;
        ToggleGroup toggleGroup;

        /// <summary>Turning one on turns off the others of its group.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                on = value;
                if (on && toggleGroup) foreach (Toggle t in Host.All<Toggle>().Where(t => t != this && t.toggleGroup == toggleGroup)) t.on = false;
            }
        }

        public ToggleGroup group { get => toggleGroup; set { toggleGroup = value; isOn = on; } }
    }

    public class Slider : Selectable
    {
        float current, max = 1;
        /// <summary>Kept within 0..maxValue.</summary>
        public float value { get => current; set => current = Math.Max(0, Math.Min(value, max)); }
        public float maxValue { get => max; set { max = value; this.value = current; } }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class LayoutGroup : Behaviour { }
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
    public enum LoadSceneMode { Single }

    /// <summary>A load takes effect at the end of the frame: the host is told the scene's name.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
        public static void LoadSceneAsync(string sceneName) => Host.LoadScene(sceneName);
        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode) => Host.LoadScene(sceneName);
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public uint width, height;
        public ulong frameCount;
        public double frameRate = 30;
    }

    /// <summary>Plays on enable and a new clip starts at frame 0; the frame follows game time while playing and stops at the last one, frameCount - 1.</summary>
    public class VideoPlayer : Behaviour
    {
        VideoClip current;
        double seconds;
        bool playing;
        public bool isLooping;
        public RenderTexture targetTexture;

        public VideoClip clip
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                seconds = 0;
                playing = true;
            }
        }
        public long frame => current ? Math.Min((long)(seconds * current.frameRate + 1e-6), (long)current.frameCount - 1) : -1;

        public void Play()
        {
            if (current && seconds >= current.frameCount / current.frameRate) seconds = 0;
            playing = true;
        }

        void OnEnable() => Play();

        internal void Advance(float deltaTime)
        {
            if (!playing || !current) return;
            seconds += deltaTime;
            double length = current.frameCount / current.frameRate;
            if (seconds < length) return;
            if (isLooping) seconds %= length;
            else { seconds = length; playing = false; }
        }
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions { Center }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize;
        public TextAlignmentOptions alignment;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        public string text = "";
    }
}
