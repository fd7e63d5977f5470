using UnityEngine;

/// <summary>
/// Shows the level's win and lose panels.
/// </summary>
public class GameManagerDemo : MonoBehaviour
{
    public static GameManagerDemo Instance;
    public GameObject winPanel;
    public GameObject losePanel;

    void Awake()
    {
        Instance = this;
    }

    public void WinCall()
    {
        winPanel.SetActive(true);
    }

    public void LoseCall()
    {
        losePanel.SetActive(true);
    }
}
