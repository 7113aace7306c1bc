using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md.</summary>
public class JobTests : Game
{
    [Fact]
    public void IntroTypesALineAFrameAndTheNinthSpaceLoadsTheTitle()
    {
        // Three frames with no input show "You"; a Space press restarts the typing at "Y" and sets
        // the Panels animator's sceneNum to 1.
        Begin("Intro");
        Play("3");
        Assert.Equal("You", Text("Text"));
        Play("Space");
        Assert.Equal("Y", Text("Text"));
        Assert.Equal(1, Parameter("Panels", "sceneNum"));
        Play("Space");
        Play("5");
        Assert.Equal("\"Joe! ", Text("Text"));
        // The text stays at y = -348 through the remaining spaces, and only the ninth Space
        // overall leaves Intro for the title.
        Assert.Equal(-348, At("Text").y);
        for (int space = 3; space <= 8; space++)
        {
            Play("Space");
        }
        Assert.Equal(-348, At("Text").y);
        Assert.Equal("Intro", Scene);
        Play("Space");
        Assert.Equal("TitleScreen", Scene);
    }

    [Fact]
    public void TitlesSwapEscapeQuitsAndSpaceStartsTheGame()
    {
        Begin("TitleScreen");
        // Frame 150 shows titleTwo, frame 160 titleOne, frame 270 still titleOne, and frame 280
        // titleTwo again.
        Play("150");
        Assert.False(Shown("titleOne"));
        Assert.True(Shown("titleTwo"));
        Play("10");
        Assert.True(Shown("titleOne"));
        Assert.False(Shown("titleTwo"));
        Play("110");
        Assert.True(Shown("titleOne"));
        Play("10");
        Assert.False(Shown("titleOne"));
        Assert.True(Shown("titleTwo"));
        Play("Space");
        Assert.Equal("Gameplay", Scene);
        Begin("TitleScreen");
        Assert.Contains("Quit Game", Printed("Escape"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapePausesEverythingThatAsksAndEscapeAgainResumes()
    {
        Begin("Gameplay");
        // Fifty tokens pay for one virus, so the 50 that Player2 still holds after Virus2 is
        // pressed during the pause shows that the press was ignored.
        Find<UIManager>().pOnePoints = 50;
        Find<UIManager>().pTwoPoints = 50;
        Play("Virus");
        Until(() => Find("Obstacle(Clone)") != null, "Vertical=0.2 Vertical2=0.2");
        Play("Escape");
        AudioSource music = Find("GameManager").GetComponent<AudioSource>();
        Assert.True(Shown("pauseScreen"));
        Assert.Equal("PAUSED", Text("PausedText"));
        Assert.Equal(0.2f, music.volume);
        string before = Moving();
        Play("Virus2 Vertical=1 Horizontal=1 Vertical2=1 Horizontal2=1");
        // The 201 paused frames have every axis at full, yet the snapshot of all listed objects is
        // unchanged.
        Play("200 Vertical=1 Horizontal=1 Vertical2=1 Horizontal2=1");
        Assert.Equal(before, Moving());
        Assert.Equal(50, Find<UIManager>().pTwoPoints);
        Play("Escape");
        Assert.False(Shown("pauseScreen"));
        Assert.Equal("", Text("PausedText"));
        Assert.Equal(1, music.volume);
        Play("Vertical=1");
        Assert.NotEqual(before, Moving());
    }

    /// <summary>
    /// Each name can give several objects, and all positions go into one string, so one string
    /// comparison shows whether anything moved.
    /// </summary>
    private static string Moving() => string.Join(";", new[] { "Player1", "Player2", "Website(Clone)", "Obstacle(Clone)", "Virus(Clone)" }
        .SelectMany(All).Select(o => $"{o.name} {o.transform.position.x} {o.transform.position.y}"));

    [Fact]
    public void SurfersRiseFallTiltStayInBoundsAndSlideBackAfterFallingOff()
    {
        Begin("Gameplay");
        // Although Player2 is moved to (3, 3), one frame later both surfers stand at y = 1.09 on
        // their starting x.
        Find("Player2").transform.position = new Vector3(3, 3, 0);
        Play();
        Assert.Equal(new Vector3(0, 1.09f, 0), At("Player2"));
        Assert.Equal(new Vector3(-5, 1.09f, 0), At("Player1"));
        Play();
        // After two frames each surfer is tilted 15 × 0.08 = 1.2 degrees about z, and a dead
        // surfer turns 20 degrees more per frame.
        Assert.Equal(15 * 0.08f, Find("Player1").transform.rotation.eulerAngles.z, 4);
        Assert.Equal(15 * 0.08f, Find("Player2").transform.rotation.eulerAngles.z, 4);
        Until(() => Find<Player1>().isDead());
        Assert.InRange(At("Player1").y, -3.2f, -3);
        Assert.NotNull(Find("sfxNo(Clone)"));
        Assert.NotNull(Find("sfxWipeout(Clone)"));
        float spin = Find("Player1").transform.rotation.eulerAngles.z;
        Play();
        Assert.Equal(spin + 20, Find("Player1").transform.rotation.eulerAngles.z, 3);
        Until(() => At("Player1").x < -14);
        float height = At("Player1").y;
        // Past x = -14 the dead surfer sits at a whole-number height from -1 to 4, and it is alive
        // again near x = -7.
        Assert.True(height >= -1 && height <= 4 && height == (int)height);
        Until(() => !Find<Player1>().isDead());
        Assert.Equal(-7, At("Player1").x, 1);

        Begin("Gameplay");
        Play("30 Horizontal=-1 Vertical=0.2 Horizontal2=1 Vertical2=0.2");
        // Thirty frames of full sideways input end at -5/9 × 16 + 1 ≈ -7.89 for Player1 and 5/9 ×
        // 16 - 3 ≈ 5.89 for Player2; sixty frames of full upward input then reach y = 6.
        Assert.Equal(-5f / 9 * 16 + 1, At("Player1").x, 4);
        Assert.Equal(5f / 9 * 16 - 3, At("Player2").x, 4);
        Play("60 Vertical=1 Horizontal=-1 Vertical2=1 Horizontal2=1");
        Assert.Equal(new Vector3(-5f / 9 * 16 + 1, 6, 0), At("Player1"));
        Assert.Equal(new Vector3(5f / 9 * 16 - 3, 6, 0), At("Player2"));
    }

    [Fact]
    public void WebsitesSpawnFasterAtTenDriftLeftAndEachSurferTakesThemForTokens()
    {
        const string hover = "Vertical=0.2 Vertical2=0.2";
        Begin("Gameplay");
        HashSet<GameObject> seen = new HashSet<GameObject>();
        List<int> spawned = new List<int> { 0 };
        // seen.Add is true only for an object not seen before, so Next runs frames until a new
        // website copy exists and records that frame.
        void Next()
        {
            Until(() => All("Website(Clone)").Any(seen.Add), hover);
            spawned.Add(Time.frameCount);
        }
        Next();
        Next();
        GameObject first = seen.First(), second = seen.Last();
        // About 62 frames of drift from x = 10 at 0.05 to 0.1 per frame put the first website
        // between x = 3.8 and 6.9.
        Assert.InRange(first.transform.position.x, 10 - 62 * 0.1f, 10 - 62 * 0.05f);
        // Surfer and Doppel are the tags of the surfers' trigger children, so each surfer takes
        // one website for 10 tokens.
        Touch(first, "Surfer");
        Touch(second, "Doppel");
        Play(hover);
        Assert.Equal(10, Find<UIManager>().pOnePoints);
        Assert.Equal(10, Find<UIManager>().pTwoPoints);
        Assert.StartsWith("good", Drawn(first));
        Assert.StartsWith("bad", Drawn(second));
        float taken = first.transform.position.y;
        Play("5 " + hover);
        Assert.True(first.transform.position.y > taken);
        for (int spawn = 3; spawn <= 8; spawn++)
        {
            Next();
        }
        // spawned starts at frame 0, so the eight gaps include the first spawn; they shrink from
        // 62 frames to 31.
        Assert.Equal(new[] { 62, 62, 56, 50, 43, 37, 31, 31 }, spawned.Zip(spawned.Skip(1), (a, b) => b - a));
        Until(() => !All("Website(Clone)").Contains(first), hover);
        Assert.True(first.transform.position.y < -5);
    }

    [Fact]
    public void TheTextsShowEachPlayersTokens()
    {
        Begin("Gameplay");
        Find<UIManager>().IncrementPoints(1, 120);
        Find<UIManager>().IncrementPoints(2, 30);
        Play();
        Assert.Equal("P1 TOKENS: 120", Text("P1Text"));
        Assert.Equal("P2 TOKENS: 30", Text("P2Text"));
    }

    [Fact]
    public void ObstaclesKillASurferAndBreakUnlessTheyAreTrolls()
    {
        Begin("Gameplay");
        Until(() => Find("Obstacle(Clone)") != null, "Vertical=0.2");
        GameObject hazard = Find("Obstacle(Clone)");
        // Touching Player1 kills it and plays exactly one sfxOuch sound; the obstacle is not a
        // troll, so it breaks with a sound and a particle.
        Touch(hazard, "Player1");
        Play("Vertical=0.2");
        Assert.True(Find<Player1>().isDead());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameObject>(), o => o.name.StartsWith("sfxOuch"));
        Assert.NotEqual("trollAnim", Controller(hazard));
        Assert.DoesNotContain(hazard, All("Obstacle(Clone)"));
        Assert.NotNull(Find("sfxObstacle(Clone)"));
        Assert.NotNull(Find("Particle(Clone)"));
    }

    [Fact]
    public void SurfersThatCollideBothDie()
    {
        Begin("Gameplay");
        // Twenty frames driving Player1 right from x = -5 bring it into Player2 at x = 0, and both
        // die.
        string printed = Printed("20 Horizontal=1 Vertical=0.2 Vertical2=0.2");
        Assert.True(Find<Player1>().isDead());
        Assert.True(Find<Player2>().isDead());
        Assert.Contains("hooh", printed);
        Assert.Contains("poop", printed);
    }

    [Fact]
    public void AVirusCostsFiftyTokensAndShortOfThemNothingHappens()
    {
        Begin("Gameplay");
        Find<UIManager>().pOnePoints = 50;
        Play("Virus");
        Assert.Equal(0, Find<UIManager>().pOnePoints);
        // The virus starts at x = -6, the Email inbox's place; with 40 tokens a second press
        // spends and spawns nothing.
        Assert.Equal(-6, At("Virus(Clone)").x);
        Find<UIManager>().pOnePoints = 40;
        Play("Virus");
        Assert.Equal(40, Find<UIManager>().pOnePoints);
        Assert.Single(All("Virus(Clone)"));
    }

    [Fact]
    public void VirusesStepEveryFortyFramesAndFightWhenTheyMeet()
    {
        Begin("Gameplay");
        Find<UIManager>().pOnePoints = 150;
        Find<UIManager>().pTwoPoints = 50;
        // Bot is no KeyCode, so it is pressed as a button; with 150 tokens it brings a Virus copy,
        // and Virus2 follows one frame later.
        Play("Bot");
        Play("Virus2");
        GameObject bot = Find("Virus(Clone)"), virus = Find("Virus2(Clone)");
        // Frames 3 to 40 leave the bot at x = -6; frame 41 steps it 0.2 to -5.8, and frame 42
        // steps the later Virus2 copy to 5.25.
        Play("38");
        Assert.Equal(-6, bot.transform.position.x);
        Play();
        Assert.Equal(-5.8f, bot.transform.position.x, 4);
        Play();
        Assert.Equal(5.25f, virus.transform.position.x, 4);
        Until(() => !All("Virus2(Clone)").Contains(virus));
        Assert.NotNull(Find("Resetter(Clone)"));
        Assert.NotNull(Find("Particle(Clone)"));
        float stopped = bot.transform.position.x;
        Play("100");
        Assert.True(bot.transform.position.x > stopped);
    }

    [Theory]
    [InlineData("Virus", "Fire", "PlayerOneWins")]
    [InlineData("Virus2", "Email", "PlayerTwoWins")]
    public void NineHitsOnAnInboxWinTheMatchForTheOtherPlayer(string button, string inbox, string victory)
    {
        Begin("Gameplay");
        // 450 tokens pay for nine viruses at 50 each; the first nonzero HP seen is then 2.
        Find<UIManager>().pOnePoints = Find<UIManager>().pTwoPoints = 450;
        for (int hit = 1; hit <= 9; hit++)
        {
            Play(button);
        }
        Until(() => Parameter(inbox + "Health", "HP") > 0);
        Assert.Equal(2, Parameter(inbox + "Health", "HP"));
        Until(() => Scene != "Gameplay");
        Assert.Equal(victory, Scene);
        Assert.NotNull(Find("Fanfare(Clone)"));
    }

    [Fact]
    public void VictoryBringsTheMusicBackAndSpaceReturnsToAFreshGame()
    {
        Begin("Gameplay");
        Play("Escape");
        // The load is only requested here and takes effect at the end of the next played frame.
        UnityEngine.SceneManagement.SceneManager.LoadScene("PlayerOneWins");
        Play();
        AudioSource music = Find<GameManagerScript>().GetComponent<AudioSource>();
        Play();
        Assert.Equal(0.2f, music.volume);
        Play("240");
        // The music holds the paused 0.2 and, 240 frames later, is at 0.6 and on.
        Assert.Equal(0.6f, music.volume);
        Assert.True(music.enabled);
        Play("Space");
        Assert.Equal("TitleScreen", Scene);
        Assert.Null(Find<GameManagerScript>());
        Play("Space");
        Play();
        // Space leads to a title with no game manager left, and Space again to a Gameplay whose
        // new manager is not paused.
        Assert.False(Find<GameManagerScript>().GetPaused());
    }

    [Fact]
    public void WavesScrollAtTheirOwnSpeedsAndWrapToTheRight()
    {
        Begin("Gameplay");
        Play();
        // One frame moves the waves 0.05, 0.1 and 0.15 left; after 123 frames FrontWave has
        // wrapped to 5/9 × 16 + 9.6 ≈ 18.49.
        Assert.Equal(-0.05f, At("BackWave").x, 4);
        Assert.Equal(-0.1f, At("MidWave").x, 4);
        Assert.Equal(-0.15f, At("FrontWave").x, 4);
        Assert.Equal(123, Until(() => At("FrontWave").x > 0));
        Assert.Equal(5f / 9 * 16 + 9.6f, At("FrontWave").x, 4);
    }

    [Fact]
    public void EffectsRemoveThemselvesInTime()
    {
        Begin("Gameplay");
        VirusScript virus = Find<VirusSpawnScript>().Virus.GetComponent<VirusScript>();
        // Copies taken straight from prefabs vanish on their own: resetter and particle after 30
        // frames, half a second at 1/60 s, the sound after 60.
        GameObject particle = UnityEngine.Object.Instantiate(virus.particle);
        GameObject sound = UnityEngine.Object.Instantiate(virus.sfxAttack);
        GameObject resetter = UnityEngine.Object.Instantiate(virus.resetter);
        Play();
        Assert.InRange(sound.GetComponent<AudioSource>().pitch, 0.5f, 1.6f);
        Assert.Equal(30, Until(() => !All("Resetter(Clone)").Contains(resetter)));
        Assert.Equal(30, Until(() => !All("Particle(Clone)").Contains(particle)));
        Assert.Equal(60, Until(() => !All("sfxAttack(Clone)").Contains(sound)));
    }
}
