/*
 * Drives the game through the stub engine. Each test opens a scene or a minigame through Play,
 * advances game time, and feeds presses and stick positions. It then checks the scene name,
 * objects found by name or component, and GameController's round, health and chosen player. The
 * two tests that call Win or Lose by hand first cancel the pending StartMiniGame invoke, so that
 * no minigame starts in the middle of them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//The menu, How To Play, the round loop and the credits, through the scenes as stubs/Player builds them
public class GameTests
{
    [Fact]
    public void FadeOutFadesItsSpriteToBlackAndDestroysItsObject()
    {
        Play.Open("Game");
        GameObject fading = new GameObject("fading");
        fading.AddComponent<SpriteRenderer>();
        fading.AddComponent<FadeOut>().StartFading();
        Play.Wait(0.5f);
        // Halfway through the wait the red channel must be near half, so the fade is gradual
        // rather than a single step.
        Assert.InRange(fading.GetComponent<SpriteRenderer>().color.r, 0.45f, 0.55f);
        Play.Wait(0.6f);
        Assert.Equal(0f, fading.GetComponent<SpriteRenderer>().color.r);
        Assert.DoesNotContain(fading, Engine.Objects);
    }

    [Fact]
    public void MainMenuArrowOnAButtonAndAChoosesThePlayerCount()
    {
        Play.Open("MainMenu", 1);
        // Arrow 1 starts at (-4.5, -2), three units below the first button and outside its 0.75
        // radius, so this A must choose nothing.
        Play.Press(1, 0);
        Assert.Equal("MainMenu", Engine.sceneName);

        //Player 2's arrow, from under the second button to the third
        Play.Stick(2, 1, 1);
        // Arrow 2 starts at (-1.5, -2) and the third button is at (1.5, 1), so the held stick has
        // to carry it about 3 right and 3 up; releasing the stick before A keeps it there.
        Play.Wait(0.6f);
        Play.Stick(2, 0, 0);
        Play.Press(2, 0);
        Assert.Equal(3, GameConstants.NumPlayers);
        Assert.Equal("HowToPlay", Engine.sceneName);
    }

    [Fact]
    public void HowToPlayTakesStartOnlyAfterTwoSeconds()
    {
        Play.Open("HowToPlay");
        Play.Wait(1.9f);
        Assert.StartsWith("How To Play", Play.Find<Text>().text);
        // At 1.9 seconds the Start press must be ignored; 0.2 seconds later, past two seconds,
        // Start from player 3 is taken, so any player's Start counts.
        Play.Press(1, 7);
        Assert.Equal("HowToPlay", Engine.sceneName);
        Play.Wait(0.2f);
        Play.Press(3, 7);
        Assert.Equal("Game", Engine.sceneName);
    }

    [Fact]
    public void RoundGivesOutColoursNamesAPlayerAndStartsAMiniGame()
    {
        Play.Open("Game", 3);
        // A behaviour's Start runs in the first frame, at 0.02 seconds, so anything it invokes one
        // second later is due by 1.02.
        Play.Wait(1.02f);
        Assert.Equal("Round 1", Play.Named("Round").GetComponent<Text>().text);
        Color[] colors = new[] { "Color1", "Color2", "Color3", "Color4" }.Select(c => Play.Named(c).GetComponent<SpriteRenderer>().color).ToArray();
        Color[] palette = { GameConstants.color1, GameConstants.color2, GameConstants.color3, GameConstants.color4 };
        // Intersect drops duplicates, so a count of 3 means the three players got three different
        // palette colours; the fourth swatch, with no fourth player, stays black.
        Assert.Equal(3, colors.Take(3).Intersect(palette).Count());
        Assert.Equal(new Color(0, 0, 0), colors[3]);
        Assert.Equal(colors[1], GameConstants.Player2Color);
        Assert.InRange(Play.Game.player, 1, 3);
        Assert.Null(Play.Find<ButtonPresses>());
        Play.Wait(1f);
        Assert.NotNull(Play.Find<ButtonPresses>());
    }

    [Fact]
    public void WinBringsFireworksAndTheCrowdThenTheNextRound()
    {
        Play.Open("Game");
        Play.Wait(1.02f);
        // Cancelling the pending minigame lets Win run alone, so no minigame's outcome mixes into
        // the round count or health.
        Play.Game.CancelInvoke("StartMiniGame");
        Play.Game.Win();
        Play.Wait(0.2f);
        Assert.Equal(2, Play.Game.round);
        Assert.NotNull(Play.Named("Crowd"));
        Assert.NotEmpty(Play.All<FireworksController>());
        Play.Wait(1.5f);
        Assert.Null(Play.Named("Crowd"));
        Play.Wait(0.3f);
        Assert.Equal("Round 2", Play.Named("Round").GetComponent<Text>().text);
        Assert.Equal(100, Play.Game.health);
    }

    [Fact]
    public void LoseCostsTwentyHealthAndNoHealthOpensTheCredits()
    {
        Play.Open("Game");
        Play.Wait(1.02f);
        Play.Game.CancelInvoke("StartMiniGame");
        Play.Game.Lose();
        Assert.Equal(80, Play.Game.health);
        // Health sprites exist only for multiples of 5 from 0 to 100, which every loss of 20 or 5
        // lands on.
        Assert.Equal("cd_80_red", Play.SpriteOf(Play.Named("HealthBar")));
        for (int i = 0; i < 4; i++)
        {
            Play.Game.Lose();
        }
        // The scene changes at the end of a frame, so one frame is enough; the credits text needs
        // a second frame, because its script's Start runs only in the first frame after the load.
        Play.Wait(0.02f);
        Assert.Equal("Credits", Engine.sceneName);
        Play.Wait(0.02f);
        Assert.Equal("Congratulations! You reached level 5", Play.Find<Text>().text);
    }

    [Fact]
    public void WrongPlayersButtonCostsFiveHealthAndShowsTheirBubble()
    {
        Play.StartMiniGame<MiniGame1>("Minigame1");
        // Three minus the chosen player swaps 1 and 2, so the B press comes from the other of the
        // first two players.
        int other = 3 - Play.Game.player;
        Play.Press(other, 1);
        Assert.Equal(95, Play.Game.health);
        Assert.Equal("cd_95_red", Play.SpriteOf(Play.Named("HealthBar")));
        Assert.Equal(other, Play.PlayerOf(Play.Named("no_" + other)));
    }

    [Fact]
    public void CreditsFireworksAndStartBackToTheMenu()
    {
        Play.Open("Credits");
        Play.Wait(1f);
        Assert.NotEmpty(Play.All<FireworksController>());
        // After one second Start is still refused; after a second more, the same press returns to
        // the menu.
        Play.Press(2, 7);
        Assert.Equal("Credits", Engine.sceneName);
        Play.Wait(1f);
        Play.Press(2, 7);
        Assert.Equal("MainMenu", Engine.sceneName);
    }
}
