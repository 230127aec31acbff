// Stand-in for the rest of the Unity engine's API that src/ calls (not Unity's code): sound,
// camera, collider, saved values, application, time, input and maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A blank placeholder: a clip is only its name.
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        private bool playing;

        public bool isPlaying { get { return this.playing && this.enabled; } }

        public void Play()
        {
            if (this.enabled)
            {
                this.playing = true;
                Console.WriteLine(this.gameObject.name + ": playing " + this.clip?.name);
            }
        }

        public void Stop()
        {
            this.playing = false;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public class Collider : Component
    {
    }

    // Kept in memory while the player runs; a missing key reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        // Loads at the end of the frame.
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }
        // All scenes are local.
        public static float GetStreamProgressForLevel(int index) { return 1; }
        public static void Quit() { Engine.quit = true; }
    }

    public static class Time
    {
        public const float step = 1f / 32;
        public static float timeScale = 1;
        // Scaled game time since the player started.
        internal static float now;

        public static float deltaTime { get { return step * timeScale; } }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // The key that the player's `key` command holds down for one frame.
        public static KeyCode? down;

        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
