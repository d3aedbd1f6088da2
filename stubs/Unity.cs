// Stand-in for the Unity engine, its UI and its ads service: only the members the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component { }

    public class MonoBehaviour : Component { }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class GameObject
    {
        private static readonly List<GameObject> scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();
        private readonly string name;

        public GameObject(string name) { this.name = name; scene.Insert(0, this); }

        public static GameObject Find(string name) { return scene.Find(o => o.name == name); }

        public T AddComponent<T>() where T : Component, new() { T component = new T(); components.Add(component); return component; }

        public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public static class Application
    {
        public static string bundleIdentifier;

        /// <summary>
        /// This stub only prints "Opening" and the URL, whereas Unity's OpenURL opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// This stub always reports ready, whereas Unity Ads reports ready only once an ad can be
        /// shown.
        /// </summary>
        public static bool IsReady() { return true; }

        public static void Show() { Console.WriteLine("An ad was shown"); }
    }
}
