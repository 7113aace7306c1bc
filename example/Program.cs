// The engine's part: starts at the Intro scene, reads key presses from standard input a line at a
// time, runs the frames and prints what the scene shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        PlayerLoop.Begin("Intro");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Show();
        }
    }

    /// <summary>Runs a line `[N] NAME[=VALUE]...`: N frames (one by default), a key or button named
    /// on it pressed on the first, each axis given holding its value through all of them.</summary>
    public static void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        if (words.Length > 0 && int.TryParse(words[0], out int count))
        {
            frames = count;
            words = words[1..];
        }
        Input.axes.Clear();
        foreach (string word in words)
        {
            string[] axis = word.Split('=');
            if (axis.Length == 2)
            {
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            }
            else if (Enum.TryParse(word, out KeyCode key))
            {
                Input.keysDown.Add(key);
            }
            else
            {
                Input.buttonsDown.Add(word);
            }
        }
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            PlayerLoop.Step();
        }
    }

    private static void Show()
    {
        Console.WriteLine($"frame {Time.frameCount} {SceneManager.GetActiveScene().name}");
        foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            Vector3 p = obj.transform.position;
            string shown = $"  {obj.name} [{obj.tag}] ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})";
            if (obj.GetComponent<Text>() is Text text)
            {
                shown += $" text \"{text.text}\"";
            }
            if (obj.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            {
                shown += sprite.enabled ? $" sprite {sprite.sprite?.name}" : " hidden";
            }
            if (obj.GetComponent<Animator>() is Animator animator)
            {
                shown += $" animator {animator.runtimeAnimatorController?.name}" + string.Concat(animator.parameters.Select(p => $" {p.Key}={p.Value}"));
            }
            if (obj.GetComponent<AudioSource>() is AudioSource audio)
            {
                shown += $" audio {audio.volume} " + (audio.enabled ? "on" : "off");
            }
            Console.WriteLine(shown);
        }
    }
}
