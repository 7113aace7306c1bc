// The engine's part: builds each scene's objects in code, as the Unity editor's scene files would,
// with placeholder art (sprites and animator controllers that are only names).
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that SceneManager.Build runs on entry; the two victory scenes
    /// share one builder, and the captured name becomes both the object's name and its sprite's
    /// name.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Intro", Intro);
        SceneManager.AddScene("TitleScreen", TitleScreen);
        SceneManager.AddScene("Gameplay", Gameplay);
        SceneManager.AddScene("PlayerOneWins", () => Victory("PlayerOneWins"));
        SceneManager.AddScene("PlayerTwoWins", () => Victory("PlayerTwoWins"));
    }

    private static void Intro()
    {
        GameObject text = Place("Text");
        text.AddComponent<Text>();
        text.AddComponent<textScript>();
        GameObject panels = Place("Panels");
        panels.AddComponent<Animator>().runtimeAnimatorController = Art<RuntimeAnimatorController>("intro");
        panels.AddComponent<introScript>();
    }

    private static void TitleScreen()
    {
        // The two title pictures are ordinary scene objects with sprites named titleOne and
        // titleTwo, handed to the script through its fields.
        TitleScreenScript title = Place("TitleScreen").AddComponent<TitleScreenScript>();
        title.titleOne = Picture("titleOne");
        title.titleTwo = Picture("titleTwo");
    }

    private static void Gameplay()
    {
        Place("Main Camera").AddComponent<Camera>().orthographicSize = 5;
        GameObject manager = Place("GameManager");
        manager.AddComponent<AudioSource>();
        GameManagerScript gameManager = manager.AddComponent<GameManagerScript>();
        gameManager.pauseScreen = Picture("pauseScreen");
        // The pause screen starts hidden, so Show prints it as hidden until its renderer is
        // enabled again.
        gameManager.pauseScreen.GetComponent<SpriteRenderer>().enabled = false;
        gameManager.pausedText = Place("PausedText").AddComponent<Text>();
        UIManager ui = Place("UIManager").AddComponent<UIManager>();
        ui.pOnePointsText = Place("P1Text").AddComponent<Text>();
        ui.pTwoPointsText = Place("P2Text").AddComponent<Text>();
        foreach (string wave in new[] { "BackWave", "MidWave", "FrontWave" })
        {
            // Every wave starts at (0, -2), tagged with its own name.
            Picture(wave, 0, -2, wave).AddComponent<BackgroundScript>();
        }

        // Player1 starts at x = -5 and Player2 at x = 0, both at y = 1; Fill comes after
        // AddComponent so it sees the fields unset.
        Fill(Surfer("Player1", -5, "Surfer").AddComponent<Player1>());
        Fill(Surfer("Player2", 0, "Doppel").AddComponent<Player2>());

        spawnWeb spawner = Place("spawnWeb").AddComponent<spawnWeb>();
        // Website and Obstacle are prefabs at x = 10, outside the scene, so only their Instantiate
        // copies are updated or collide.
        spawner.website = Box(Prefab("Website", 10, 10));
        spawner.website.AddComponent<SpriteRenderer>().sprite = Art<Sprite>("neutral");
        Fill(spawner.website.AddComponent<websiteSc>());
        spawner.obstacle = Box(Prefab("Obstacle", 10, -10, "Obstacle"));
        spawner.obstacle.AddComponent<Animator>();
        Fill(spawner.obstacle.AddComponent<obstacle>());

        VirusSpawnScript viruses = Place("VirusSpawner").AddComponent<VirusSpawnScript>();
        // Email sits at x = -6 tagged Player1 and Fire at x = 6 tagged Player2, each with its own
        // health bar and fanfare prefab.
        viruses.Email = Inbox("Email", -6, "Player1");
        viruses.Fire = Inbox("Fire", 6, "Player2");
        viruses.Virus = Virus("Virus", "virus");
        viruses.Virus2 = Virus("Virus2", "virus2");
        Fill(viruses);
    }

    private static void Victory(string scene)
    {
        Picture(scene).AddComponent<WinningScript>();
    }

    private static GameObject Surfer(string name, float x, string child)
    {
        GameObject surfer = Picture(name, x, 1, name);
        surfer.AddComponent<Rigidbody2D>();
        // The surfer's own 1.5 × 1.5 box is solid, since Box is not used for it; only the child
        // gets a trigger box.
        surfer.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        // The child's position (0, 0, 0) is set before parenting, so it becomes the local offset
        // and the child reports the surfer's position, e.g. (-5, 1, 0); Physics skips pairs under
        // one root, so the two boxes never touch.
        Box(Place(child, 0, 0, child)).transform.parent = surfer.transform;
        return surfer;
    }

    private static Transform Inbox(string name, float x, string tag)
    {
        GameObject inbox = Box(Picture(name, x, -4.5f, tag));
        GameObject healthbar = Place(name + "Health");
        healthbar.AddComponent<Animator>().runtimeAnimatorController = Art<RuntimeAnimatorController>("healthbar");
        // Parenting comes first so the next line stores an offset: (-6, -3.5) minus the inbox's
        // (-6, -4.5) gives (0, 1, 0) for Email.
        healthbar.transform.parent = inbox.transform;
        healthbar.transform.position = new Vector3(x, -3.5f, 0);
        InboxScript script = inbox.AddComponent<InboxScript>();
        script.healthbar = healthbar;
        script.fanfare = Prefab("Fanfare");
        script.fanfare.AddComponent<AudioSource>();
        script.fanfare.AddComponent<FanfareScript>();
        Fill(script);
        return inbox.transform;
    }

    private static GameObject Virus(string name, string tag)
    {
        GameObject virus = Box(Prefab(name, 0, 0, tag));
        virus.AddComponent<Animator>();
        VirusScript script = virus.AddComponent<VirusScript>();
        script.resetter = Box(Prefab("Resetter", 0, 0, "resetter"));
        // Box has just added the resetter's only BoxCollider2D, so GetComponent finds it and
        // widens it from 1 × 1 to 2 × 2.
        script.resetter.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        script.resetter.AddComponent<ResetterScript>();
        Fill(script);
        return virus;
    }

    /// <summary>Fills the unset public fields as the editor's inspector would: a particle, a sound
    /// for each sfx field, and art named after each sprite or animator controller field.</summary>
    private static void Fill(MonoBehaviour script)
    {
        // GetFields with no flags lists only public fields; a value-type field boxes to non-null
        // and is skipped, so only null reference fields get filled, and ones set earlier, such as
        // healthbar, are kept.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null)
            {
                continue;
            }
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, Art<Sprite>(field.Name));
            }
            else if (field.FieldType == typeof(RuntimeAnimatorController))
            {
                field.SetValue(script, Art<RuntimeAnimatorController>(field.Name));
            }
            else if (field.Name == "particle")
            {
                field.SetValue(script, Prefab("Particle").AddComponent<ParticleScript>().gameObject);
            }
            else if (field.Name.StartsWith("sfx"))
            {
                // The prefab takes the field's name, so a field sfxNo gives copies named
                // sfxNo(Clone).
                GameObject sound = Prefab(field.Name);
                sound.AddComponent<AudioSource>();
                sound.AddComponent<SFXScript>();
                field.SetValue(script, sound);
            }
        }
    }

    private static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    private static GameObject Place(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    private static GameObject Prefab(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        // Unlike Place, the object stays out of the scene list, so it is never updated, shown or
        // found until copied.
        GameObject prefab = GameObject.CreatePrefab(name);
        prefab.tag = tag;
        prefab.transform.position = new Vector3(x, y, 0);
        return prefab;
    }

    private static GameObject Picture(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject obj = Place(name, x, y, tag);
        obj.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
        return obj;
    }

    /// <summary>Adds a trigger box.</summary>
    private static GameObject Box(GameObject obj)
    {
        // The box keeps the default 1 × 1 size; as a trigger its overlaps send trigger messages
        // instead of collision ones.
        obj.AddComponent<BoxCollider2D>().isTrigger = true;
        return obj;
    }
}
