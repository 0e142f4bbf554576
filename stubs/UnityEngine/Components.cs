// Stand-in for the Unity engine's audio, animation, light, camera and editor types (UnityEngine):
// plain, recording what the scripts ask of them so the result can be read back. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: every clip given to PlayOneShot, in order.</summary>
        [NonSerialized] public List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => (played ??= new List<AudioClip>()).Add(clip);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> values;
        Dictionary<string, object> Values => values ??= new Dictionary<string, object>();
        public void SetBool(string name, bool value) => Values[name] = value;
        public bool GetBool(string name) => Values.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => Values[name] = value;
        public float GetFloat(string name) => Values.TryGetValue(name, out var v) ? (float)v : 0;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) => playing == name;
    }

    public class Light : Behaviour
    {
        public float range = 10;
    }

    public class Camera : Behaviour { }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Placeholder: the scripts import this namespace but call nothing in it.</summary>
    public class AudioMixer : Object { }
}
