// Stand-in for Unity's audio and UI components: AudioSource, AudioClip, UI.Text, UI.Image, printed when they change.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Unity's AudioClip has no public constructor, as clips come from assets or
        /// AudioClip.Create, while this stub makes one from a name.
        /// </summary>
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
                Debug.Log("sound " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value;

        public string text
        {
            get { return value; }
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                Debug.Log(gameObject.name + ": " + value);
            }
        }
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (fill == value)
                    return;
                fill = value;
                Debug.Log(gameObject.name + " fill " + fill.ToString("0.###"));
            }
        }
    }
}
