// Stand-in for Unity's built-in components and assets (Animator, SpriteRenderer, Sprite, AudioSource,
// AudioClip, UI Text and Image, SceneManager): not Unity itself, with no renderer and no sound device.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Keeps the last trigger set, for the host to show.
    /// </summary>
    public class Animator : Component
    {
        public string lastTrigger;

        public void SetTrigger(string trigger)
        {
            lastTrigger = trigger;
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    /// <summary>
    /// No device: it prints the clip it plays.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            Console.WriteLine("song: " + clip.name + (mute ? " (muted)" : ""));
        }

        public void PlayOneShot(AudioClip effect)
        {
            Console.WriteLine("sound: " + effect.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
