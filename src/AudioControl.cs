using UnityEngine;

/// <summary>
/// Plays and stops the scene's sounds by the name of their object.
/// </summary>
public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource[] sounds;

    void Awake()
    {
        Instance = this;
    }

    public void OpenSound(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.gameObject.name == name)
            {
                sound.Play();
            }
        }
    }

    public void StopSound(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.gameObject.name == name)
            {
                sound.Stop();
            }
        }
    }
}
