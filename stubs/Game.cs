// Stand-in for the game's own managers that the plug-in reads.
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Singleton;
    public GameState gameState;

    public enum GameState
    {
        Lobby,
        Playing
    }

    private void Awake()
    {
        Singleton = this;
    }
}

public class AudioManager : MonoBehaviour
{
    public static AudioManager Singleton;
    public float musicVolume;

    private void Awake()
    {
        Singleton = this;
    }
}
