/*
 * Penalises stray controller presses during a minigame. Each frame it polls buttons 0 to 5 on
 * joysticks 1 to 4. Each press this frame takes 5 health and spawns a tinted bubble for that
 * player, unless the presser is gameController.player. When gameController.player is 0, no press
 * is penalised. Start caches the GameController found on the MainCamera-tagged object, along with
 * its three text fields. Every check is virtual, so a subclass can replace single buttons and keep
 * the rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPresses : MonoBehaviour
{

    /// <summary>
    /// Provides the current player, the health and the UI texts, and is set once in Start.
    /// </summary>
    protected GameController gameController;
    /// <summary>
    /// These are copied from the controller's text fields in Start and are protected, so subclasses
    /// can reach them.
    /// </summary>
    protected Text whatToDo;
    protected Text roundText;
    protected Text timerText;

    protected virtual void Start()
    {
        gameController = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameController>();
        whatToDo = gameController.whatToDo;
        roundText = gameController.roundText;
        timerText = gameController.timerText;
    }

    /// <summary>
    /// All 24 checks run every frame in player order, and each is independent. Pressing two buttons
    /// in one frame costs 10 health and spawns two bubbles.
    /// </summary>
    protected virtual void Update()
    {
        P1A();
        P1B();
        P1X();
        P1Y();
        P1L();
        P1R();

        P2A();
        P2B();
        P2X();
        P2Y();
        P2L();
        P2R();

        P3A();
        P3B();
        P3X();
        P3Y();
        P3L();
        P3R();

        P4A();
        P4B();
        P4X();
        P4Y();
        P4L();
        P4R();
    }

    #region buttonchecks
    #region player 1 buttons
    protected virtual void P1A()
    {
        // GetKeyDown is true only on the frame the button goes down, so holding it costs health
        // just once. The press is exempt when player 1 is the current player or when the current
        // player is 0.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    protected virtual void P1B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button1) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    protected virtual void P1X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button2) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    protected virtual void P1Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    protected virtual void P1L()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button4) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    protected virtual void P1R()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button5) && gameController.player != 1 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(1);
        }
    }
    #endregion
    #region player 2 buttons
    /// <summary>
    /// Joystick 2 follows the same rule: a press costs health unless gameController.player is 2 or
    /// 0.
    /// </summary>
    protected virtual void P2A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    protected virtual void P2B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button1) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    protected virtual void P2X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button2) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    protected virtual void P2Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button3) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    protected virtual void P2L()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button4) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    protected virtual void P2R()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button5) && gameController.player != 2 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
    #endregion
    #region player 3 buttons
    /// <summary>
    /// Joystick 3 presses are exempt only when gameController.player is 3 or 0.
    /// </summary>
    protected virtual void P3A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    protected virtual void P3B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button1) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    protected virtual void P3X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button2) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    protected virtual void P3Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button3) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    protected virtual void P3L()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button4) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    protected virtual void P3R()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button5) && gameController.player != 3 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(3);
        }
    }
    #endregion
    #region player 4 buttons
    /// <summary>
    /// Joystick 4 presses are exempt only when gameController.player is 4 or 0.
    /// </summary>
    protected virtual void P4A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }
    protected virtual void P4B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button1) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }
    protected virtual void P4X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button2) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }
    protected virtual void P4Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button3) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }
    protected virtual void P4L()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button4) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }

    /// <summary>
    /// This last check runs at the end of Update, after all earlier players' checks for the frame.
    /// </summary>
    protected virtual void P4R()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button5) && gameController.player != 4 && gameController.player != 0)
        {
            LoseHealth();
            SpawnBubble(4);
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Subtracts a fixed 5 with no lower bound here, then calls UpdateHealth. For example, health
    /// 12 becomes 7, then 2, then -3.
    /// </summary>
    protected void LoseHealth()
    {
        gameController.health -= 5;
        gameController.UpdateHealth();
    }

    /// <summary>
    /// Loads the bubble prefab for player p and places it at a random point on the left or right
    /// edge, tinted with that player's current colour.
    /// </summary>
    public void SpawnBubble(int p)
    {
        GameObject clone;
        // This is the default, so any p outside 1 to 4 still gets the no_1 prefab, and the colour
        // checks below then leave it untinted.
        Object bubble = Resources.Load("Prefabs/no_1");

        if (p == 1)
            bubble = Resources.Load("Prefabs/no_1");
        else if (p == 2)
            bubble = Resources.Load("Prefabs/no_2");
        else if (p == 3)
            bubble = Resources.Load("Prefabs/no_3");
        else if (p == 4)
            bubble = Resources.Load("Prefabs/no_4");

        // Random.Range with int bounds excludes the maximum, so it returns 0 or 1 and each side is
        // equally likely.
        float s = 1;
        if (Random.Range(0, 2) == 0)
            s = -1;

        // The bubble spawns at x of +7 or -7 and y anywhere from -2.5 to 2.5. It is not parented
        // to this object, so it outlives it.
        clone = Instantiate(bubble, new Vector3(s * 7, Random.Range(-2.5f, 2.5f), 0), Quaternion.identity) as GameObject;
        // The tint comes from GameConstants' current player colours, which start as the main
        // colours color1 to color4.
        if (p == 1)
            clone.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
        else if (p == 2)
            clone.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
        else if (p == 3)
            clone.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
        else if (p == 4)
            clone.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
    }
}
