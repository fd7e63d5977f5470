// Plays the game from typed lines: "N KEY ..." holds those keys for N frames of 1/60 s, "Play"
// presses the scene's Play button. A status line follows each line.
using System;
using System.Linq;
using UnityEngine;

Scenes.Register();
UnityEngine.SceneManagement.SceneManager.LoadScene(0);
float elapsed = 0;
string line;
while (!Runtime.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "Play")
    {
        Scenes.menu?.Play();
    }
    else
    {
        var keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < int.Parse(words[0]) && !Runtime.quit; i++)
        {
            Runtime.Frame(1 / 60f, keys);
            elapsed += 1 / 60f;
        }
    }
    Console.WriteLine(Scenes.Status(elapsed));
}
