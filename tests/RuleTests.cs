/*
 * Each test starts the Gameplay scene with Begin, drives it through Play, Touch and Until, and
 * then checks points, clone counts, positions and the strings that Controller and Drawn return.
 * Player 1's buttons and clones have no suffix, and player 2's carry "2".
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Game
{
    [Fact]
    public void EachButtonSpendsItsPriceOnlyWhenAffordableAndSpawnsTheTypeJustBought()
    {
        Begin("Gameplay");
        UIManager ui = Find<UIManager>();
        foreach ((string button, int price) in new[] { ("Virus", 50), ("Bot", 150), ("Pasta", 100), ("Spam", 100), ("Horse", 200) })
        {
            foreach (int player in new[] { 1, 2 })
            {
                string suffix = player == 1 ? "" : "2", clone = "Virus" + suffix + "(Clone)";
                int before = All(clone).Length;
                // Sets the balance to exactly price minus one, whatever it was before. For
                // example, with price 50 it adds 49 minus the current points.
                ui.IncrementPoints(player, price - 1 - ui.GetPoints(player));
                Play(button + suffix);
                // One point short, the press must change neither the points nor the clone count.
                Assert.Equal(price - 1, ui.GetPoints(player));
                Assert.Equal(before, All(clone).Length);
                // Tops the balance up to exactly the price, so a successful buy must leave 0.
                ui.IncrementPoints(player, 1);
                Play(button + suffix);
                Assert.Equal(0, ui.GetPoints(player));
                GameObject virus = All(clone).Last();
                Assert.Equal(before + 1, All(clone).Length);
                // The new clone's controller is the button name in lower case, so "Bot" gives
                // "bot".
                Assert.Equal(button.ToLower(), Controller(virus));
                Assert.Equal(player == 1 ? -6 : 6, virus.transform.position.x);
            }
        }
    }

    [Fact]
    public void EachTypeStepsAtItsOwnSpeed()
    {
        Begin("Gameplay");
        // 600 is exactly 50+150+100+100+200, enough for one of each type.
        Find<UIManager>().pOnePoints = 600;
        string[] types = { "Virus", "Bot", "Pasta", "Spam", "Horse" };
        foreach (string type in types)
        {
            Play(type);
        }
        Play("40");
        // Expected distances from the spawn x of -6, rounded to 4 places, listed in the order All
        // returns the clones, which must match the buy order.
        Assert.Equal(new[] { 0.75, 0.2, 0.5, 0.5, 0.5 }, All("Virus(Clone)").Select(v => System.Math.Round(v.transform.position.x + 6, 4)));
    }

    [Fact]
    public void FightsFollowHealthAndAttackAndHorsesNeitherHurtNorDie()
    {
        Begin("Gameplay");
        UIManager ui = Find<UIManager>();
        ui.pOnePoints = ui.pTwoPoints = 300;
        Play("Pasta");
        Play("Spam2");
        GameObject pasta = Find("Virus(Clone)"), spam = Find("Virus2(Clone)");
        // Waits until either unit is gone, and then both must be gone.
        Until(() => !All("Virus(Clone)").Contains(pasta) || !All("Virus2(Clone)").Contains(spam));
        Assert.Empty(All("Virus(Clone)"));
        Assert.Empty(All("Virus2(Clone)"));

        Play("Horse");
        Play("Pasta2");
        GameObject horse = Find("Virus(Clone)");
        pasta = Find("Virus2(Clone)");
        // Both units must still exist once the horse is more than 2 units past the pasta.
        Until(() => horse.transform.position.x > pasta.transform.position.x + 2);
        Assert.Same(horse, Find("Virus(Clone)"));
        Assert.Same(pasta, Find("Virus2(Clone)"));
        float passed = horse.transform.position.x;
        Play("40");
        Assert.True(horse.transform.position.x > passed);
    }

    [Fact]
    public void ADeadSurferTakesNothing()
    {
        Begin("Gameplay");
        // Once a website appears, both players are already dead.
        Until(() => Find("Website(Clone)") != null);
        Assert.True(Find<Player1>().isDead());
        Assert.True(Find<Player2>().isDead());
        GameObject site = Find("Website(Clone)");
        Touch(site, "Surfer");
        Play();
        Touch(site, "Doppel");
        Play();
        Assert.Equal(0, Find<UIManager>().pOnePoints);
        Assert.Equal(0, Find<UIManager>().pTwoPoints);
        Assert.Equal("neutral", Drawn(site));
    }

    [Fact]
    public void TrollsSurviveContactAndAreRemovedOffScreen()
    {
        Begin("Gameplay");
        // Plays Vertical=0.2 until an obstacle with the troll controller exists, passing 6000 as
        // the limit argument.
        Until(() => All("Obstacle(Clone)").Any(o => Controller(o) == "trollAnim"), "Vertical=0.2", 6000);
        GameObject troll = All("Obstacle(Clone)").First(o => Controller(o) == "trollAnim");
        Touch(troll, "Player1");
        Play("Vertical=0.2");
        Assert.True(Find<Player1>().isDead());
        Assert.Contains(troll, All("Obstacle(Clone)"));
        // Touching the troll kills the player, but the troll stays until it has moved left of
        // -8.8.
        Until(() => !All("Obstacle(Clone)").Contains(troll));
        Assert.True(troll.transform.position.x < -8.8f);
    }
}
