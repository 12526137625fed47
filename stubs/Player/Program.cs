//Stands in for the Unity player: opens a scene, reads the gamepads and the microphone as typed commands, and runs frames on wait
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string help = "commands: press P A|B|X|Y|L|R|Start, stick P X Y, noise LEVEL, wait SECONDS, show\n";

    static void Main(string[] args)
    {
        Engine.log = Console.WriteLine;
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    //Carries out one command, and gives what it prints
    static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        int player = numbers.Length > 0 && numbers[0] >= 1 && numbers[0] <= 4 ? (int)numbers[0] : 0;
        string command = words.Length == 0 ? "" : words[0] + "/" + numbers.Length;
        int button = words.Length == 3 ? Array.IndexOf(new[] { "A", "B", "X", "Y", "L", "R", "", "Start" }, words[2]) : -1;
        if (command == "press/2" && player > 0 && button >= 0)
        {
            Press(player, button);
        }
        else if (command == "stick/3" && player > 0 && !numbers.Any(float.IsNaN))
        {
            Stick(player, numbers[1], numbers[2]);
        }
        else if (command == "noise/1" && numbers[0] >= 0 && numbers[0] <= 1)
        {
            Engine.SetNoise(numbers[0]);
        }
        else if (command == "wait/1" && numbers[0] >= 0)
        {
            Engine.Run(numbers[0]);
        }
        else if (command == "show/0")
        {
            return Show();
        }
        else
        {
            return help;
        }
        return "";
    }

    //Joystick P's button, down for the next frame: A, B, X, Y, L, R are buttons 0 to 5, Start is 7
    public static void Press(int player, int button)
    {
        Engine.Press((KeyCode)((player - 1) * 8 + button));
    }

    //Player 1's axes are Horizontal and Vertical, player N's HorizontalN and VerticalN
    public static void Stick(int player, float x, float y)
    {
        string suffix = player == 1 ? "" : player.ToString();
        Engine.SetAxis("Horizontal" + suffix, x);
        Engine.SetAxis("Vertical" + suffix, y);
    }

    //The scene's name, each text, and each live object's name, position, sprite and colour
    static string Show()
    {
        StringBuilder screen = new StringBuilder("scene " + Engine.sceneName + "\n");
        foreach (GameObject obj in Engine.Objects)
        {
            Text text = obj.GetComponent<Text>();
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            screen.Append(text != null ? "text " + obj.name + ": " + text.text : obj.name + " " + obj.transform.position);
            if (renderer != null)
            {
                screen.Append(" " + (renderer.sprite == null ? "blank" : renderer.sprite.name) + " " + renderer.color);
            }
            screen.Append("\n");
        }
        return screen.ToString();
    }
}
