//Stands in for the Unity editor's scenes, prefabs and art: builds them in code, with blank sprites
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills Resources and Engine in code before the first scene loads. Register stores blank sprites
/// first, the given count per sheet, each named after the sheet with _0, _1 and so on when there is
/// more than one. It then stores the prefab builders, then the four scenes. Each builder runs anew
/// on every Instantiate, so each clone is a fresh set of objects. Child gives each object it makes
/// a SpriteRenderer and a world position, Root adds FadeIn and FadeOut to a minigame's root, and
/// ShortLived adds the project's Destroy with its time. Art indexes into a registered sheet, which
/// must already be registered.
/// </summary>
public static class Scenes
{
    //Registers the sprites, the prefabs and the scenes
    public static void Register()
    {
        for (int health = 0; health <= 100; health += 5)
        {
            Blank("Sprites/Health/cd_" + health + "_red", 1);
        }
        foreach (string name in new[] { "Button_A", "Button_B", "Button_X", "Button_Y", "cheeseburger_meat", "cheeseburger_cheese", "cheeseburger_lettuce", "cheeseburger_top_bun" })
        {
            Blank("Sprites/" + name, 1);
        }
        Blank("Sprites/balloon_pop", 5);
        Blank("Sprites/balloon_pump", 2);
        Blank("Sprites/L_R_buttons", 4);
        Blank("Sprites/wake_up_animation", 5);
        Blank("Sprites/boat_large", 3);
        Blank("Sprites/control_stick", 3);

        Prefab("Minigame1", () =>
        {
            GameObject root = Root("Minigame1");
            MiniGame1 game = root.AddComponent<MiniGame1>();
            game.pump = Child(root, "pump", -2, -1, Art("balloon_pump", 0));
            game.balloon = Child(root, "balloon", 1, 0.5f, Art("balloon_pop", 0));
            return root;
        });
        Prefab("MiniGame2", () =>
        {
            GameObject root = Root("MiniGame2");
            MiniGame2 game = root.AddComponent<MiniGame2>();
            game.pump = Child(root, "pump", -2, -1, Art("balloon_pump", 0));
            game.balloon = Child(root, "balloon", 1, 0.5f, Art("balloon_pop", 0));
            game.buttonL = Child(root, "buttonL", -4, -3, Art("L_R_buttons", 0));
            game.buttonR = Child(root, "buttonR", 4, -3, Art("L_R_buttons", 2));
            return root;
        });
        Prefab("MiniGame3", () =>
        {
            GameObject root = Root("MiniGame3");
            root.AddComponent<TargetSpawner>();
            Child(root, "cursor", 0, 0, null).AddComponent<MiniGame3>();
            return root;
        });
        Prefab("MiniGame4", () =>
        {
            GameObject root = Root("MiniGame4");
            root.AddComponent<MiniGame4>();
            return root;
        });
        Prefab("MiniGame5", () =>
        {
            GameObject root = Root("MiniGame5");
            MiniGame5 game = root.AddComponent<MiniGame5>();
            game.button1 = Child(root, "button1", 2, -1.5f, null);
            game.button2 = Child(root, "button2", 2, -0.5f, null);
            game.button3 = Child(root, "button3", 2, 0.5f, null);
            game.button4 = Child(root, "button4", 2, 1.5f, null);
            game.player1 = Child(root, "player1", 3, -1.5f, null);
            game.player2 = Child(root, "player2", 3, -0.5f, null);
            game.player3 = Child(root, "player3", 3, 0.5f, null);
            game.player4 = Child(root, "player4", 3, 1.5f, null);
            game.playerArrow = Child(root, "playerArrow", 1, -1.5f, null);
            game.burger1 = Child(root, "burger1", -2, -2, null);
            game.burger2 = Child(root, "burger2", -2, -1, null);
            game.burger3 = Child(root, "burger3", -2, 0, null);
            game.burger4 = Child(root, "burger4", -2, 1, null);
            game.burger5 = Child(root, "burger5", -2, 2, null);
            return root;
        });
        Prefab("MiniGame6", () =>
        {
            GameObject root = Root("MiniGame6");
            root.AddComponent<MiniGame6>().wakeUp = Child(root, "wakeUp", 0, 0, Art("wake_up_animation", 0));
            return root;
        });
        Prefab("MiniGame7", () =>
        {
            GameObject root = Root("MiniGame7");
            MiniGame7 game = root.AddComponent<MiniGame7>();
            game.smallBoat = Child(root, "smallBoat", -5, 2, null);
            game.bigBoat = Child(root, "bigBoat", 0, -1, Art("boat_large", 0));
            game.player1 = Child(root, "player1", -1, -1, null);
            game.player2 = Child(root, "player2", 1, -1, null);
            game.joystick = Child(root, "joystick", 0, -3.5f, Art("control_stick", 1));
            return root;
        });
        Prefab("MiniGame8", () =>
        {
            GameObject root = Root("MiniGame8");
            MiniGame8 game = root.AddComponent<MiniGame8>();
            game.smallBoat = Child(root, "smallBoat", -5, 2, null);
            game.bigBoat = Child(root, "bigBoat", 0, -1, Art("boat_large", 0));
            game.joystick = Child(root, "joystick", 0, -3.5f, Art("control_stick", 1));
            return root;
        });

        foreach (string ghost in new[] { "GhostGreen_Wave", "GhostPink_Wave", "GhostOrange_Wave", "GhostYellow_Wave" })
        {
            Prefab(ghost, () => ShortLived(ghost, 2f));
        }
        Prefab("Fireworks", () =>
        {
            GameObject fireworks = ShortLived("Fireworks", 1f);
            fireworks.AddComponent<FireworksController>();
            return fireworks;
        });
        Prefab("Excellent", () => ShortLived("Excellent", 0.5f));
        Prefab("Good", () => ShortLived("Good", 0.5f));
        foreach (string bubble in new[] { "no_1", "no_2", "no_3", "no_4" })
        {
            Prefab(bubble, () => ShortLived(bubble, 1f));
        }
        Prefab("Crowd", () => Child(null, "Crowd", 0, -3.5f, null));
        Prefab("Target", () =>
        {
            GameObject target = Child(null, "Target", 0, 0, null);
            target.tag = "Target";
            target.layer = 8;
            target.AddComponent<CircleCollider2D>();
            target.AddComponent<TargetController>();
            return target;
        });
        foreach (string arrow in new[] { "ddr_left_arrow", "ddr_down_arrow", "ddr_up_arrow", "ddr_right_arrow" })
        {
            Prefab(arrow, () =>
            {
                GameObject obj = Child(null, arrow, 0, 0, null);
                obj.AddComponent<Rigidbody2D>();
                obj.AddComponent<ArrowController>();
                return obj;
            });
        }

        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("HowToPlay", () => Screen<HowToPlay>("HowToPlay"));
        Engine.RegisterScene("Game", Game);
        Engine.RegisterScene("Credits", () => Screen<CreditsScore>("Credits"));
    }

    //Four buttons for the player count and an arrow for each player to move onto one
    static void MainMenu()
    {
        MainMenuController menu = new GameObject("MainMenu").AddComponent<MainMenuController>();
        for (int p = 1; p <= 4; p++)
        {
            float x = -7.5f + 3 * p;
            GameObject button = Child(null, p + (p == 1 ? " Player" : " Players"), x, 1, null);
            button.tag = "Button" + p;
            button.layer = 9;
            button.AddComponent<CircleCollider2D>().radius = 0.75f;
        }
        menu.p1 = Child(null, "P1Arrow", -4.5f, -2, null);
        menu.p1.AddComponent<P1Arrow>();
        menu.p2 = Child(null, "P2Arrow", -1.5f, -2, null);
        menu.p2.AddComponent<P2Arrow>();
        menu.p3 = Child(null, "P3Arrow", 1.5f, -2, null);
        menu.p3.AddComponent<P3Arrow>();
        menu.p4 = Child(null, "P4Arrow", 4.5f, -2, null);
        menu.p4.AddComponent<P4Arrow>();
    }

    //The camera with the game's controller, the health bar, the texts and each player's colour
    static void Game()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        GameController game = camera.AddComponent<GameController>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<VolumeController>();
        game.healthBar = Child(null, "HealthBar", -6, 4.5f, Resources.Load<Sprite>("Sprites/Health/cd_100_red"));
        game.roundText = Text("Round");
        game.timerText = Text("Timer");
        game.whatToDo = Text("WhatToDo");
        game.color1 = Child(null, "Color1", -4.5f, -4.5f, null);
        game.color2 = Child(null, "Color2", -1.5f, -4.5f, null);
        game.color3 = Child(null, "Color3", 1.5f, -4.5f, null);
        game.color4 = Child(null, "Color4", 4.5f, -4.5f, null);
    }

    //A screen of text that its script fills
    static void Screen<T>(string name) where T : MonoBehaviour, new()
    {
        Text(name).gameObject.AddComponent<T>();
    }

    static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static GameObject Root(string name)
    {
        GameObject root = Child(null, name, 0, 0, null);
        root.AddComponent<FadeIn>();
        root.AddComponent<FadeOut>();
        return root;
    }

    //A game object with a sprite, under the parent
    static GameObject Child(GameObject parent, string name, float x, float y, Sprite sprite)
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<SpriteRenderer>().sprite = sprite;
        obj.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        return obj;
    }

    //A prefab that the project's Destroy behaviour removes after its time
    static GameObject ShortLived(string name, float time)
    {
        GameObject obj = Child(null, name, 0, 0, null);
        obj.AddComponent<Destroy>().timer = time;
        return obj;
    }

    static void Prefab(string name, System.Func<GameObject> build)
    {
        Resources.Register("Prefabs/" + name, new Prefab(build));
    }

    static Sprite Art(string sheet, int index)
    {
        return Resources.LoadAll<Sprite>("Sprites/" + sheet)[index];
    }

    static void Blank(string path, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(path.Substring(path.LastIndexOf('/') + 1) + (count > 1 ? "_" + i : ""));
        }
        Resources.Register(path, sprites);
    }
}
