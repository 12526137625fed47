using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Plays the game through the scenes and prefabs that stubs/Player builds, as its typed commands do
public static class Play
{
    public static List<string> log = new List<string>();

    /// <summary>
    /// Runs once, before the first use, so every test shares the scenes and the log
    /// </summary>
    static Play()
    {
        Scenes.Register();
        Engine.log = log.Add;
    }

    //Opens a scene with the sticks and the microphone at rest, or with no microphone
    public static void Open(string scene, int players = 2, bool microphone = true)
    {
        // Set before the scene loads, so the scene reads this count
        GameConstants.NumPlayers = players;
        // All four sticks, since a stick held in an earlier test stays held
        for (int player = 1; player <= 4; player++)
        {
            Program.Stick(player, 0, 0);
        }
        Engine.SetNoise(0);
        Engine.SetMicrophone(microphone);
        // Cleared before the load so the new scene's lines are kept
        log.Clear();
        Engine.LoadScene(scene);
    }

    public static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    //The player's press, and the frame that it is down for
    public static void Press(int player, int button)
    {
        Program.Press(player, button);
        // The game only sees a press during a frame
        Engine.Frame();
    }

    public static void Stick(int player, float x, float y)
    {
        Program.Stick(player, x, y);
    }

    public static GameController Game
    {
        get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameController>(); }
    }

    public static T Find<T>() where T : Component
    {
        return All<T>().FirstOrDefault();
    }

    public static List<T> All<T>() where T : Component
    {
        return Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();
    }

    public static GameObject Named(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    public static string SpriteOf(GameObject obj)
    {
        Sprite sprite = obj.GetComponent<SpriteRenderer>().sprite;
        return sprite == null ? null : sprite.name;
    }

    //The round's player and colours chosen, the mini-game is the one named instead of a random one
    public static T StartMiniGame<T>(string prefab, int players = 2, bool microphone = true) where T : ButtonPresses
    {
        Open("Game", players, microphone);
        // Past the choice of the round's player and colours, then the random mini-game start is
        // cancelled
        Wait(1.02f);
        Game.CancelInvoke("StartMiniGame");
        Object.Instantiate(Resources.Load("Prefabs/" + prefab), new Vector3(0, 0, 0), Quaternion.identity);
        // Lets the prefab's objects start before the game is looked up
        Wait(0.02f);
        return Find<T>();
    }

    //The player whose colour the sprite shows
    public static int PlayerOf(GameObject obj)
    {
        Color color = obj.GetComponent<SpriteRenderer>().color;
        Color[] colors = { GameConstants.Player1Color, GameConstants.Player2Color, GameConstants.Player3Color, GameConstants.Player4Color };
        // A colour that is no player's gives -1 + 1 = 0
        return System.Array.IndexOf(colors, color) + 1;
    }
}
