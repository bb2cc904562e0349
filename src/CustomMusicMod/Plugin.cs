/*
 * Plays a looping audio clip downloaded from a configured URL while the game is in its Playing
 * state. The first active-scene change creates one persistent AudioSource carrying a VolUpdater
 * and loads the clip; later edits to the URL setting reload it. Each frame, VolUpdater turns the
 * source on only while GameManager reports Playing and copies the music volume from AudioManager.
 */
using BepInEx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using BepInEx.Configuration;
using System;
using BepInEx.Logging;

namespace CustomMusicMod
{
    // This attribute specifies that we are a BepInEx Plugin, and includes some metadata about this mod.
    [BepInPlugin("fenverel.CustomizableMusic", "Customizable Music", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public AudioSource instance;
        public static ManualLogSource logger;
        public static ConfigEntry<string> content;
        public static ConfigEntry<AudioType> audioType;
        public static string scene;
        private void Awake()
        {
            content = Config.Bind("Configuration", "Source Link", "N/A", 
                "A direct link to a valid audio file. A youtube link is NOT a valid audio file! Must end in a file extension.");

            audioType = Config.Bind("Configuration", "Audio Type", AudioType.MPEG,
                "The file type of the audio.");

            // UpdateURL does nothing until the player exists, so edits made before the first scene
            // change only take effect through the initial load below.
            content.SettingChanged += UpdateURL;

            logger = Logger;
            
            SceneManager.activeSceneChanged += (s, c) => {
                scene = SceneManager.GetActiveScene().name;
                // Only one player is ever created; later scene changes just refresh scene.
                if (instance)
                {
                    return;
                }
                GameObject obj = new GameObject("Audio Player");
                AudioSource source = obj.AddComponent<AudioSource>();
                source.loop = true;
                source.gameObject.AddComponent<VolUpdater>();
                instance = source;
                // Starting disabled lets VolUpdater see a false-to-true change and call Play once
                // the game is Playing.
                instance.enabled = false;
                UpdateURL(null, null);
                // Keeping the player across scene loads is what makes the instance check above
                // hold.
                DontDestroyOnLoad(obj);
            };
        }

        private void UpdateURL(object sender, EventArgs e)
        {
            if (!instance)
            {
                return;
            }
            GetNewURL();
        }

        private void GetNewURL()
        {
            string url = content.Value;
            Debug.Log("Loading: " + url);
            using UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(url, audioType.Value);
            var op = request.SendWebRequest(); 
            // Spins on the calling thread until the download finishes, so the frame stalls but the
            // clip is ready when this returns.
            while (!op.isDone)
            {

            }
            // On a failed request the previously assigned clip, if any, stays on the source.
            if (request.error != null)
            {
                Debug.Log(request.error);
                return;
            }
            AudioClip clip = DownloadHandlerAudioClip.GetContent(request);
            Debug.Log(clip);
            instance.clip = clip;
            Debug.Log("Clip Loaded");
        }

        public class VolUpdater : MonoBehaviour
        {
            public AudioSource player;

            public void Start()
            {
                player = GetComponent<AudioSource>();
            }

            public void LateUpdate()
            {
                if (GameManager.Singleton)
                {
                    // Play and Stop run only when enabled actually flips, so an active track is
                    // not restarted every frame.
                    bool oldVal = player.enabled;
                    player.enabled = GameManager.Singleton.gameState == GameManager.GameState.Playing;
                    if (player.enabled != oldVal)
                    {
                        if (player.enabled)
                        {
                            player.Play();
                            Debug.Log("Playing music track.");
                        }
                        else
                        {
                            player.Stop();
                            Debug.Log("Stopping music track.");
                        }
                    }
                }
                else
                {
                    // With no GameManager the source stays off, so a later Playing state counts as
                    // a change and triggers Play.
                    player.enabled = false;
                }
                
                // Without an AudioManager the last volume set is kept.
                if (!AudioManager.Singleton)
                {
                    return;
                }

                player.volume = AudioManager.Singleton.musicVolume;
            }
        }
    }
}
