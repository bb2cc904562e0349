// Stand-in for the Unity engine: only the members that the plug-in and the game's managers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Only null counts as false here; in Unity a destroyed object does too.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj is not null;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Nothing here calls Start or the update methods, which Unity calls on its own.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = clip;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }

    public enum AudioType
    {
        MPEG
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string name)
        {
            // Fires the event at once; Unity completes the scene load in the next frame.
            activeSceneChanged?.Invoke(active, active = new Scene { name = name });
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public string url;
        public string error;
        public AudioClip clip;
        public bool isDone;

        /// <summary>
        /// Blocks until done and returns the request, unlike Unity's asynchronous operation; the
        /// downloaded bytes are dropped.
        /// </summary>
        public UnityWebRequest SendWebRequest()
        {
            try
            {
                new System.Net.WebClient().DownloadData(url);
                clip = new AudioClip { name = System.IO.Path.GetFileName(new Uri(url).AbsolutePath) };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
            return this;
        }

        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string url, AudioType audioType)
        {
            return new UnityWebRequest { url = url };
        }
    }

    public static class DownloadHandlerAudioClip
    {
        public static AudioClip GetContent(UnityWebRequest request)
        {
            return request.clip;
        }
    }
}
