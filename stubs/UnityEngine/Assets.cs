// Stands in for Unity's assets (Sprite, TextAsset, AudioClip) and the AudioSource
// component, whose playing is printed ("[sound] bgm ..." / "[sound] se ...").
using System.Globalization;

namespace UnityEngine
{
    /// <summary>An image; the art is missing, so sprites are blank placeholders with a name.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A text file from Resources.</summary>
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    /// <summary>A sound; the sound files are missing, so clips are placeholders with a name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Plays clips by printing them with the volume they would play at.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>Plays the clip as the background track: "[sound] bgm &lt;clip&gt; (volume v)".</summary>
        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            isPlaying = true;
            Debug.Log("[sound] bgm " + clip.name + " (volume " + Format(volume) + ")");
        }

        public void Stop()
        {
            if (isPlaying && clip != null)
            {
                Debug.Log("[sound] stop " + clip.name);
            }
            isPlaying = false;
        }

        /// <summary>Plays a sound effect: "[sound] se &lt;clip&gt; (volume v)".</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                Debug.Log("[sound] se " + clip.name + " (volume " + Format(volume * volumeScale) + ")");
            }
        }

        private string Format(float v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
