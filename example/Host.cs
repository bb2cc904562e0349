#:project ../src/CustomMusicMod.csproj
// Does the host's part: loads the plug-in, changes the scene, starts and ends a round.
using CustomMusicMod;
using UnityEngine;
using UnityEngine.SceneManagement;

Plugin plugin = new GameObject("BepInEx").AddComponent<Plugin>();
if (args.Length > 0)
{
    Plugin.content.Value = args[0];
}
new GameObject("Audio").AddComponent<AudioManager>().musicVolume = 0.5f;
SceneManager.LoadScene("Game");
AudioSource player = plugin.instance;
Plugin.VolUpdater updater = player.GetComponent<Plugin.VolUpdater>();
updater.Start();
GameManager game = new GameObject("Game").AddComponent<GameManager>();
game.gameState = GameManager.GameState.Playing;
updater.LateUpdate();
System.Console.WriteLine($"Clip: {player.clip}, playing: {player.isPlaying}, volume: {player.volume}");
if (args.Length > 1)
{
    Plugin.content.Value = args[1];
}
game.gameState = GameManager.GameState.Lobby;
updater.LateUpdate();
