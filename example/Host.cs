/*
 * Runs the plug-in as a console program: it sets up the plug-in, an audio manager at half volume
 * and a Game scene, then loads each command-line link and prints the player's clip, playing state
 * and volume.
 */
#:project ../src/CustomMusicMod.csproj
using CustomMusicMod;
using UnityEngine;
using UnityEngine.SceneManagement;

Plugin plugin = new GameObject("BepInEx").AddComponent<Plugin>();
new GameObject("Audio").AddComponent<AudioManager>().musicVolume = 0.5f;
SceneManager.LoadScene("Game");
AudioSource player = plugin.instance;
Plugin.VolUpdater updater = player.GetComponent<Plugin.VolUpdater>();
updater.Start();
GameManager game = new GameObject("Game").AddComponent<GameManager>();
game.gameState = GameManager.GameState.Playing;
foreach (string link in args)
{
    Plugin.content.Value = link;
    updater.LateUpdate();
    Console.WriteLine($"Clip: {player.clip}, playing: {player.isPlaying}, volume: {player.volume}");
}
game.gameState = GameManager.GameState.Lobby;
updater.LateUpdate();
