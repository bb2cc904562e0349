/*
 * Tests the plug-in through the stubs: each test adds a Plugin to a new object, loads a scene,
 * sets the static link setting or the game state, and checks the player the plug-in holds. No
 * update loop runs, so tests call the player's VolUpdater methods themselves, and static values
 * carry over between tests.
 */
using System;
using System.IO;
using CustomMusicMod;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// Writes a file in the working folder and returns its file URI, which the stub download names
    /// by file name, so Link("first.mp3") yields a clip named first.mp3.
    /// </summary>
    private static string Link(string name)
    {
        File.WriteAllText(name, "audio");
        return new Uri(Path.GetFullPath(name)).AbsoluteUri;
    }

    [Fact]
    public void FirstSceneChangeMakesOnePlayer()
    {
        Plugin plugin = new GameObject("Plugin").AddComponent<Plugin>();
        SceneManager.LoadScene("Lobby");
        AudioSource player = plugin.instance;
        Assert.True(player.loop);
        Assert.False(player.enabled);
        SceneManager.LoadScene("Game");
        Assert.Same(player, plugin.instance);
    }

    [Fact]
    public void LinkLoadsOnceThePlayerExists()
    {
        Plugin plugin = new GameObject("Plugin").AddComponent<Plugin>();
        Plugin.content.Value = Link("first.mp3");
        Assert.Null(plugin.instance);
        SceneManager.LoadScene("Lobby");
        Assert.Equal("first.mp3", plugin.instance.clip.name);
        Plugin.content.Value = Link("second.mp3");
        Assert.Equal("second.mp3", plugin.instance.clip.name);
        // A missing file makes the stub download fail, and the test expects the previous clip
        // kept.
        Plugin.content.Value = "file:///missing.mp3";
        Assert.Equal("second.mp3", plugin.instance.clip.name);
    }

    [Fact]
    public void PlaysOnlyWhilePlaying()
    {
        Plugin plugin = new GameObject("Plugin").AddComponent<Plugin>();
        Plugin.content.Value = Link("round.mp3");
        SceneManager.LoadScene("Lobby");
        AudioSource player = plugin.instance;
        Plugin.VolUpdater updater = player.GetComponent<Plugin.VolUpdater>();
        updater.Start();
        new GameObject("Audio").AddComponent<AudioManager>().musicVolume = 0.25f;
        updater.LateUpdate();
        Assert.False(player.enabled);
        GameManager game = new GameObject("Game").AddComponent<GameManager>();
        game.gameState = GameManager.GameState.Playing;
        updater.LateUpdate();
        Assert.True(player.isPlaying);
        Assert.Equal(0.25f, player.volume);
        game.gameState = GameManager.GameState.Lobby;
        updater.LateUpdate();
        Assert.False(player.isPlaying);
    }
}
