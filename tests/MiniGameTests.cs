/*
 * Tests that start each mini-game prefab in the Game scene through Play.StartMiniGame, drive it
 * with simulated presses and stick positions, and step the engine by single frames or by seconds.
 * Results are read from the game's health, from sprite names and colours, from the games' counters
 * and from Play's shared log, where "WIN" and "LOSE" mark a round's end. Play.Open clears that log
 * and resets sticks and noise, so every test starts from a fresh scene. The helpers at the end,
 * Row, MoveCursor and Distance, turn a goal such as one stroke or reaching a target into the
 * per-frame stick input the games read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

//Each mini-game started in the Game scene from its prefab, played to a win and to a loss
public class MiniGameTests
{
    //Left, down, up, right: the stick for each of the dance's arrows
    static readonly float[] danceX = { -1, 0, 0, 1 }, danceY = { 0, -1, 1, 0 };
    /// <summary>
    /// A button's number is its index here, so Array.IndexOf turns a shown sprite name into the
    /// button to press, e.g. "Button_X" gives 2.
    /// </summary>
    static readonly string[] buttonSprites = { "Button_A", "Button_B", "Button_X", "Button_Y" };

    /// <summary>
    /// Every prefab is left unplayed until its timer runs out.
    /// </summary>
    [Theory]
    [InlineData("Minigame1")]
    [InlineData("MiniGame2")]
    [InlineData("MiniGame3")]
    [InlineData("MiniGame4")]
    [InlineData("MiniGame5")]
    [InlineData("MiniGame6")]
    [InlineData("MiniGame7")]
    [InlineData("MiniGame8")]
    public void TimerRunOutLosesTwentyHealthAndTheMiniGameFadesAway(string prefab)
    {
        // Started as the base type ButtonPresses, so the same test fits every prefab.
        Play.StartMiniGame<ButtonPresses>(prefab);
        int health = Play.Game.health;
        // Health is read before each frame, so when LOSE appears it holds the value from before
        // the losing frame; after 1500 frames without LOSE the asserts below fail.
        for (int i = 0; i < 1500 && !Play.log.Contains("LOSE"); i++)
        {
            health = Play.Game.health;
            Engine.Frame();
        }
        // A timed-out round costs exactly 20 health.
        Assert.Equal(health - 20, Play.Game.health);
        Assert.Equal("Timer: 0", Play.Named("Timer").GetComponent<UnityEngine.UI.Text>().text);
        // After a further 1.1 seconds no more health is lost and neither any ButtonPresses nor an
        // object with the prefab's name remains.
        Play.Wait(1.1f);
        Assert.Equal(health - 20, Play.Game.health);
        Assert.Empty(Play.All<ButtonPresses>());
        Assert.Null(Play.Named(prefab));
    }

    [Fact]
    public void MiniGame1FiftyPumpsOfTheChosenPlayerWin()
    {
        MiniGame1 game = Play.StartMiniGame<MiniGame1>("Minigame1");
        for (int i = 1; i <= 50; i++)
        {
            Play.Press(Play.Game.player, 0);
            // The pump alternates: odd presses show pump_1, even presses pump_0.
            Assert.Equal(i % 2 == 1 ? "balloon_pump_1" : "balloon_pump_0", Play.SpriteOf(game.pump));
            if (i == 14 || i == 15 || i == 30 || i == 40)
            {
                // Integer division gives the balloon stage: press 14 gives 0, 15 gives 1, 30 gives
                // 2, 40 gives 2 + 1 = 3.
                Assert.Equal("balloon_pop_" + (i / 15 + i / 40), Play.SpriteOf(game.balloon));
            }
        }
        Assert.Contains("WIN", Play.log);
        Assert.Equal("balloon_pop_4", Play.SpriteOf(game.balloon));
    }

    [Fact]
    public void MiniGame1AnotherPlayersACostsHealthAndDoesNotPump()
    {
        MiniGame1 game = Play.StartMiniGame<MiniGame1>("Minigame1");
        // With two players, 3 - player is the other one (1 and 2 swap).
        Play.Press(3 - Play.Game.player, 0);
        Assert.Equal(95, Play.Game.health);
        // The wrong player's press costs 5 health, adds no pump and shows an object named "no_"
        // plus that player.
        Assert.Equal(0, game.timePressed);
        Assert.NotNull(Play.Named("no_" + (3 - Play.Game.player)));
    }

    [Fact]
    public void MiniGame2FiftyAlternatingPressesWin()
    {
        MiniGame2 game = Play.StartMiniGame<MiniGame2>("MiniGame2");
        for (int i = 0; i < 60 && game.timePressed < 50; i++)
        {
            // 4 + i % 2 alternates buttons 4 and 5; 60 presses cap the loop if counting stalls.
            Play.Press(Play.Game.player, 4 + i % 2);
        }
        Assert.Equal(50, game.timePressed);
        Assert.Contains("WIN", Play.log);
    }

    [Fact]
    public void MiniGame2OnlyAPressOnTheOtherSideCounts()
    {
        MiniGame2 game = Play.StartMiniGame<MiniGame2>("MiniGame2");
        int player = Play.Game.player;
        Play.Press(player, 4);
        // The first press may or may not count, depending on which side the game expects first, so
        // the count is taken after it.
        int count = game.timePressed;
        Play.Press(player, 4);
        Assert.Equal(count, game.timePressed);
        Play.Press(player, 5);
        Play.Press(player, 5);
        Assert.Equal(count + 1, game.timePressed);
        // Repeating a side is ignored rather than costing health.
        Assert.Equal(100, Play.Game.health);
    }

    [Fact]
    public void MiniGame3ShootingTargetsWinsAtTenPoints()
    {
        MiniGame3 game = Play.StartMiniGame<MiniGame3>("MiniGame3");
        // Targets appear within 0.2 seconds; each one's x and y scale equals its size.
        Play.Wait(0.2f);
        var targets = Play.All<TargetController>();
        Assert.Equal(10, targets.Count);
        // Comparing printed forms lets tiny float differences pass.
        Assert.All(targets, t => Assert.Equal(new Vector3(t.size, t.size, 1).ToString(), t.transform.localScale.ToString()));
        int points = 0;
        while (!Play.log.Contains("WIN"))
        {
            Vector3 at = game.transform.position;
            // The nearest target by the larger of the x and y gaps is shot next.
            TargetController nearest = Play.All<TargetController>().OrderBy(t => Distance(t.transform.position, at)).First();
            MoveCursor(game, nearest.transform.position);
            var before = Play.All<TargetController>();
            Play.Press(Play.Game.player, 0);
            // The shot target is the one missing after the press; Single fails unless exactly one
            // went.
            TargetController shot = before.Except(Play.All<TargetController>()).Single();
            // A target is worth 4 - size, e.g. size 1 gives 3 and size 3 gives 1, and WIN must
            // appear exactly when the total reaches 10.
            points += 4 - shot.size;
            Assert.Equal(points >= 10, Play.log.Contains("WIN"));
        }
        Assert.Equal(100, Play.Game.health);
    }

    [Fact]
    public void MiniGame3CursorStaysInBoundsAndAOnNothingCostsHealth()
    {
        MiniGame3 game = Play.StartMiniGame<MiniGame3>("MiniGame3");
        int player = Play.Game.player;
        Play.Stick(player, 1, 1);
        Play.Wait(4f);
        // Four seconds of full stick pins the cursor at its bound, (5.5, 2.5) up-right and (-5.5,
        // -2.5) down-left.
        Assert.Equal(new Vector3(5.5f, 2.5f, 0).ToString(), game.transform.position.ToString());
        Play.Stick(player, -1, -1);
        Play.Wait(4f);
        Assert.Equal(new Vector3(-5.5f, -2.5f, 0).ToString(), game.transform.position.ToString());

        //The other players' sticks do not move it
        Play.Stick(player, 0, 0);
        Play.Stick(3 - player, 1, 1);
        Play.Wait(0.5f);
        Assert.Equal(new Vector3(-5.5f, -2.5f, 0).ToString(), game.transform.position.ToString());

        foreach (TargetController target in Play.All<TargetController>())
        {
            UnityEngine.Object.Destroy(target.gameObject);
        }
        // Destroy takes effect at the end of a frame, so the frame runs before A is pressed on
        // empty space.
        Engine.Frame();
        Play.Press(player, 0);
        Assert.Equal(95, Play.Game.health);
    }

    [Fact]
    public void MiniGame4EightExcellentsInARowWinForOnePlayer()
    {
        Play.StartMiniGame<MiniGame4>("MiniGame4", 1);
        for (int i = 0; i < 600 && !Play.log.Contains("WIN"); i++)
        {
            // An arrow between y 2.3 and 2.6 is treated as in the excellent band; with none there
            // the stick is released, so each arrow gets a fresh press.
            ArrowController arrow = Play.All<ArrowController>().FirstOrDefault(a => a.transform.position.y > 2.3f && a.transform.position.y < 2.6f);
            Play.Stick(1, arrow == null ? 0 : danceX[arrow.direction], arrow == null ? 0 : danceY[arrow.direction]);
            Engine.Frame();
        }
        Assert.Contains("WIN", Play.log);
        // Each excellent scores 300 times the multiplier, which starts at 1 and rises by one: 300
        // × 36 = 10800 after eight, leaving it at 9.
        Assert.Equal(300 * (1 + 2 + 3 + 4 + 5 + 6 + 7 + 8), MiniGame4.points);
        Assert.Equal(9, MiniGame4.multiplier);
        Assert.Equal(100, Play.Game.health);
    }

    [Fact]
    public void MiniGame4ArrowsRiseInTheirColourGoodScoresAndAMissResetsTheMultiplier()
    {
        Play.StartMiniGame<MiniGame4>("MiniGame4", 2);
        ArrowController arrow = null;
        for (int i = 0; i < 100 && arrow == null; i++)
        {
            Engine.Frame();
            arrow = Play.Find<ArrowController>();
        }
        // Arrows appear at y -5 in their player's colour.
        Assert.Equal(-5f, arrow.transform.position.y);
        Assert.Equal(arrow.player, Play.PlayerOf(arrow.gameObject));

        //Held just below the excellent band, then released
        for (int i = 0; i < 300 && (arrow.transform.position.y <= 2.1f || arrow.transform.position.y > 2.18f); i++)
        {
            Engine.Frame();
        }
        Play.Stick(arrow.player, danceX[arrow.direction], danceY[arrow.direction]);
        Engine.Frame();
        Play.Stick(arrow.player, 0, 0);
        // A good hit scores 100 at multiplier 1, raises the multiplier to 2 and shows an object
        // named "Good".
        Assert.Equal(100, MiniGame4.points);
        Assert.Equal(2, MiniGame4.multiplier);
        Assert.NotNull(Play.Named("Good"));

        //The next arrow goes past the top: its stick held all the way is no press
        arrow = Play.All<ArrowController>().OrderBy(a => a.transform.position.y).Last();
        Play.Stick(arrow.player, danceX[arrow.direction], danceY[arrow.direction]);
        for (int i = 0; i < 300 && Play.Game.health == 100; i++)
        {
            Engine.Frame();
        }
        // The miss costs 5 health, resets the multiplier to 1 and leaves the points as they were.
        Assert.Equal(95, Play.Game.health);
        Assert.Equal(1, MiniGame4.multiplier);
        Assert.Equal(100, MiniGame4.points);
    }

    [Fact]
    public void MiniGame5TheShownButtonsInOrderByTheirPlayersBuildTheBurger()
    {
        MiniGame5 game = Play.StartMiniGame<MiniGame5>("MiniGame5");
        // Index i pairs the shown button, the player colour, the burger slot and its expected
        // layer.
        GameObject[] buttons = { game.button1, game.button2, game.button3, game.button4 };
        GameObject[] players = { game.player1, game.player2, game.player3, game.player4 };
        GameObject[] burger = { game.burger2, game.burger3, game.burger4, game.burger5 };
        string[] layers = { "cheeseburger_meat", "cheeseburger_cheese", "cheeseburger_lettuce", "cheeseburger_top_bun" };
        for (int i = 0; i < 4; i++)
        {
            Assert.DoesNotContain("WIN", Play.log);
            // The button comes from the shown sprite and the player from the colour shown beside
            // it.
            Play.Press(Play.PlayerOf(players[i]), Array.IndexOf(buttonSprites, Play.SpriteOf(buttons[i])));
            Assert.Equal(layers[i], Play.SpriteOf(burger[i]));
        }
        Assert.Contains("WIN", Play.log);
        Assert.Equal(100, Play.Game.health);
    }

    [Fact]
    public void MiniGame5AWrongButtonOrAWrongPlayerCostsHealth()
    {
        MiniGame5 game = Play.StartMiniGame<MiniGame5>("MiniGame5");
        int button = Array.IndexOf(buttonSprites, Play.SpriteOf(game.button1));
        int player = Play.PlayerOf(game.player1);
        // (button + 1) % 4 is always a different button.
        Play.Press(player, (button + 1) % 4);
        Assert.Equal(95, Play.Game.health);
        Play.Press(3 - player, button);
        Assert.Equal(90, Play.Game.health);
        // Neither wrong press places a layer.
        Assert.Null(Play.SpriteOf(game.burger2));
        Play.Press(player, button);
        Assert.Equal("cheeseburger_meat", Play.SpriteOf(game.burger2));
    }

    [Fact]
    public void MiniGame6FiftyCountsOfNoiseWin()
    {
        MiniGame6 game = Play.StartMiniGame<MiniGame6>("MiniGame6");
        Engine.SetNoise(0.5f);
        // Seven seconds at noise 0.5 log the count up to 50, win and show the last wake-up frame.
        Play.Wait(7f);
        Assert.Contains("50", Play.log);
        Assert.Contains("WIN", Play.log);
        Assert.Equal("wake_up_animation_4", Play.SpriteOf(game.wakeUp));
    }

    [Fact]
    public void MiniGame6QuietDoesNotCountAndNoiseCountsOnceATenthOfASecond()
    {
        Play.StartMiniGame<MiniGame6>("MiniGame6");
        Engine.SetNoise(0.05f);
        Play.Wait(1f);
        // Noise 0.05 counts as quiet: no count of 1 is logged.
        Assert.DoesNotContain("1", Play.log);
        Engine.SetNoise(0.5f);
        Play.Wait(1f);
        // Lines that parse as integers are the counts; one second of noise gives 8 to 10, one per
        // tenth of a second.
        Assert.InRange(Play.log.Count(line => int.TryParse(line, out int count)), 8, 10);
    }

    [Fact]
    public async Task MiniGame6WithoutAMicrophoneTheRoundStillStartsAndHearsNothing()
    {
        // Run on a worker task with a 5 second limit, so a start that hangs without a microphone
        // fails the test instead of blocking it.
        await Task.Run(() => Play.StartMiniGame<MiniGame6>("MiniGame6", 2, false)).WaitAsync(TimeSpan.FromSeconds(5));
        Engine.SetNoise(0.5f);
        Play.Wait(1f);
        // Without a microphone the set noise is never heard.
        Assert.Equal(0f, Play.Find<VolumeController>().loudness);
    }

    [Fact]
    public void MiniGame7TwentyFiveStrokesInTurnWin()
    {
        MiniGame7 game = Play.StartMiniGame<MiniGame7>("MiniGame7");
        for (int i = 0; i < 1000 && game.counter < 25; i++)
        {
            Row(game.joystick, new[] { Play.PlayerOf(game.player1) }, new[] { Play.PlayerOf(game.player2) });
        }
        Assert.Equal(25, game.counter);
        Assert.Contains("WIN", Play.log);
    }

    [Fact]
    public void MiniGame7OnlyAFlickToTheShownSideByItsPlayerAfterAReleaseRows()
    {
        MiniGame7 game = Play.StartMiniGame<MiniGame7>("MiniGame7");
        // "control_stick_0" shows the left side; the player whose colour that side has is the one
        // whose turn it is.
        bool left = Play.SpriteOf(game.joystick) == "control_stick_0";
        int turn = Play.PlayerOf(left ? game.player1 : game.player2);
        float side = left ? -1 : 1;
        Play.Stick(turn, -side, 0);
        Play.Stick(3 - turn, side, 0);
        Play.Wait(0.2f);
        // The wrong side by the right player and the right side by the wrong player give no
        // stroke.
        Assert.Equal(0, game.counter);

        //The next player already holds their side when their turn comes
        Play.Stick(3 - turn, -side, 0);
        Play.Stick(turn, side, 0);
        Play.Wait(0.3f);
        // Only the turn player's flick counts; the other player's side, held from before their
        // turn, does not.
        Assert.Equal(1, game.counter);
        Play.Stick(3 - turn, 0, 0);
        Engine.Frame();
        Assert.Equal(1, game.counter);
        Play.Stick(3 - turn, -side, 0);
        Engine.Frame();
        // Releasing and flicking again is what makes the held side row.
        Assert.Equal(2, game.counter);
    }

    [Fact]
    public void MiniGame8TenStrokesTogetherWin()
    {
        MiniGame8 game = Play.StartMiniGame<MiniGame8>("MiniGame8");
        for (int i = 0; i < 1000 && game.counter < 10; i++)
        {
            // Both players sit on both sides, so whichever side is shown both push.
            Row(game.joystick, new[] { 1, 2 }, new[] { 1, 2 });
        }
        Assert.Equal(10, game.counter);
        Assert.Contains("WIN", Play.log);
    }

    [Fact]
    public void MiniGame8OnePlayerAloneOrTheWrongSideDoesNotRow()
    {
        MiniGame8 game = Play.StartMiniGame<MiniGame8>("MiniGame8");
        float side = Play.SpriteOf(game.joystick) == "control_stick_0" ? -1 : 1;
        Play.Stick(1, side, 0);
        Play.Wait(0.2f);
        Play.Stick(2, -side, 0);
        Play.Wait(0.2f);
        Assert.Equal(0, game.counter);
        Play.Stick(2, side, 0);
        Engine.Frame();
        // A stroke needs both players on the shown side; player 1 still holds it when player 2
        // joins.
        Assert.Equal(1, game.counter);
    }

    //A flick to the side that the stick picture shows, by that side's players, then a release
    static void Row(GameObject joystick, int[] left, int[] right)
    {
        string shown = Play.SpriteOf(joystick);
        // "control_stick_1" is treated as neither side, so the call only releases.
        if (shown != "control_stick_1")
        {
            bool toLeft = shown == "control_stick_0";
            foreach (int player in toLeft ? left : right)
            {
                Play.Stick(player, toLeft ? -1 : 1, 0);
            }
            Engine.Frame();
        }
        foreach (int player in left.Concat(right))
        {
            Play.Stick(player, 0, 0);
        }
        // Releasing every stick and running a frame makes the next call's flick a fresh one.
        Engine.Frame();
    }

    static void MoveCursor(MiniGame3 game, Vector3 to)
    {
        // The stick is the offset divided by 0.06, clamped to ±1: full speed when far, e.g. an
        // offset of 0.03 gives 0.5; it stops within 0.01 or after 500 frames.
        for (int i = 0; i < 500 && Distance(game.transform.position, to) > 0.01f; i++)
        {
            Vector3 at = game.transform.position;
            Play.Stick(Play.Game.player, Math.Clamp((to.x - at.x) / 0.06f, -1, 1), Math.Clamp((to.y - at.y) / 0.06f, -1, 1));
            Engine.Frame();
        }
        // The stick is released so the cursor stays on the target for the press.
        Play.Stick(Play.Game.player, 0, 0);
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        // The larger of the x and y gaps, ignoring z: (0, 0) to (0.3, -0.5) gives 0.5.
        return Math.Max(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y));
    }
}
