/*
 * Test base that runs the game the way the example program does. Begin registers the scenes,
 * reseeds the shared random generator and starts the player loop at a scene. Tests then feed input
 * lines through Program.Play and read state back from the live objects. Input, Random, Time and
 * Application are static, so parallel tests are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as example/ does: its scenes, its input lines, one seeded run.</summary>
public abstract class Game
{
    protected static void Begin(string scene)
    {
        Scenes.Register();
        // Reseeding at zero makes each test's random draws repeat from the start, whatever earlier
        // tests drew.
        UnityEngine.Random.InitState(0);
        PlayerLoop.Begin(scene);
    }

    /// <summary>
    /// An empty line plays one frame with no presses and clears any axes held before.
    /// </summary>
    protected static void Play(string line = "") => Program.Play(line);

    /// <summary>Plays the line frame by frame until done holds; fails after max frames.</summary>
    protected static int Until(Func<bool> done, string line = "", int max = 3000)
    {
        // Counting from 1 makes the result the number of times the line was played, e.g. done
        // holding after the third play returns 3.
        for (int frames = 1; frames <= max; frames++)
        {
            Play(line);
            if (done())
            {
                return frames;
            }
        }
        throw new Xunit.Sdk.XunitException("not reached in " + max + " frames");
    }

    /// <summary>Plays the line and returns what the scripts printed.</summary>
    protected static string Printed(string line)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Play(line);
        }
        finally
        {
            // Restoring in finally keeps later output on the real console even if a frame throws.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static GameObject[] All(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().Where(o => o.name == name).ToArray();
    /// <summary>
    /// Null when no object has the name, so At, Text and Shown throw on it.
    /// </summary>
    protected static GameObject Find(string name) => All(name).FirstOrDefault();
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static Vector3 At(string name) => Find(name).transform.position;
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;
    protected static string Drawn(GameObject obj) => obj.GetComponent<SpriteRenderer>().sprite.name;
    protected static string Controller(GameObject obj) => obj.GetComponent<Animator>().runtimeAnimatorController.name;
    protected static float Parameter(string name, string parameter) => Find(name).GetComponent<Animator>().parameters[parameter];

    /// <summary>Puts an object where another is, for the next frame's overlap test.</summary>
    protected static void Touch(GameObject obj, string target) => obj.transform.position = At(target);
}
