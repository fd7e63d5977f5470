using System.Linq;
using UnityEngine;

/// <summary>Loads the scenes of examples/Play and plays them frame by frame, as a player would.</summary>
static class Game
{
    public static void Load(string scene)
    {
        Scenes.Register();
        a.a.AdConfig.calls.Clear();
        Time.timeScale = 1;
        Application.LoadLevel(scene);
        Run(0.05f);
    }

    public static void Run(float seconds, params KeyCode[] keys)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds * 60); i++) Runtime.Frame(1 / 60f, keys);
    }

    public static void Press(KeyCode key)
    {
        Runtime.Frame(1 / 60f, key);
        Runtime.Frame(1 / 60f);
    }

    public static GameObject Spawn(GameObject prefab, Component at) =>
        Object.Instantiate(prefab, at.transform.position, Quaternion.identity);

    public static GameObject Spawn(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>Puts the player at x, on the ground.</summary>
    public static void Teleport(float x)
    {
        Scenes.player.transform.position = new Vector3(x, 0.8f, 0);
        Run(0.05f);
    }

    /// <summary>Whether an object with the tag shows at the end of a frame within the time.</summary>
    public static bool Seen(string tag, float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            Runtime.Frame(1 / 60f);
            if (GameObject.FindGameObjectWithTag(tag) != null) return true;
        }
        return false;
    }

    /// <summary>Whether the sound has played since the last time this asked.</summary>
    public static bool Played(string sound)
    {
        var source = AudioControl.Instance.sounds.First(s => s.gameObject.name == sound);
        bool playing = source.isPlaying;
        source.Stop();
        return playing;
    }
}
