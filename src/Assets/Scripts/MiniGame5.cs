/*
 * Runs a timed sequence game in which four on-screen buttons must be pressed in order, from the
 * first to the fourth. Each button gets a random face (A, B, X or Y) and an owning player, and
 * only that player's matching face press counts. Start rolls the faces and owners, tints the
 * player markers and sets the countdown. Update counts the time down and calls Lose at zero.
 * Sixteen input overrides, one per joystick and face, share the state counter: a match advances it
 * and adds a burger layer, the fourth match calls Win, and any other press costs health. Whichever
 * of Win or Lose comes first clears active, which blocks the other.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Overrides the base class's Start and Update and its per-player, per-face button hooks.
/// </summary>
public class MiniGame5 : ButtonPresses
{
    /// <summary>
    /// The four buttons of the sequence, due in order 1 to 4; SpawnButton gives each a random face
    /// sprite in Start.
    /// </summary>
    public GameObject button1;
    public GameObject button2; 
    public GameObject button3;
    public GameObject button4;
    /// <summary>
    /// Face rolled for each button, stored as the code the handlers test: a joystick's Button0
    /// handler looks for 1, Button1 for 2, Button2 for 3 and Button3 for 4.
    /// </summary>
    int b1;
    int b2; 
    int b3;
    int b4;
    /// <summary>
    /// Lifted one unit per completed step, so its height follows state.
    /// </summary>
    public GameObject playerArrow;
    /// <summary>
    /// One marker per button; Start tints each with the color of the player who must press the
    /// button at the same position.
    /// </summary>
    public GameObject player1;
    public GameObject player2; 
    public GameObject player3;
    public GameObject player4;
    /// <summary>
    /// Owner of each button as a player number; a press from any other joystick at that step goes
    /// to the penalty branch.
    /// </summary>
    int p1;
    int p2; 
    int p3;
    int p4;
    /// <summary>
    /// True when GameConstants.NumPlayers is 1 or less; it decides whether one player owns all four
    /// buttons or owners are rolled per button.
    /// </summary>
    bool isSinglePlayer;
    /// <summary>
    /// Count of buttons completed so far, 0 to 3; the handlers test it to find the button that is
    /// due. A correct fourth press calls Win rather than setting a fifth value.
    /// </summary>
    int state;
    /// <summary>
    /// Seconds left; Update counts it down and clamps it at zero.
    /// </summary>
    float timer;
    /// <summary>
    /// Length of the countdown in seconds before the per-round reduction applied in Start.
    /// </summary>
    const float timeout = 10f;

    /// <summary>
    /// Layer sprites; burger2 to burger5 are switched to meat, cheese, lettuce and top bun as steps
    /// one to four succeed.
    /// </summary>
    public GameObject burger1;
    public GameObject burger2;
    public GameObject burger3;
    public GameObject burger4;
    public GameObject burger5;
     

    /// <summary>
    /// Cleared by the first win or timeout; it stops the countdown and keeps the other outcome from
    /// also running.
    /// </summary>
    bool active = true;
 
    protected override void Start()
    { 
        // Base setup runs before this game rolls its own faces and owners.
        base.Start();
        // Each call rolls its face on its own, so faces can repeat, for example A, A, Y, A.
        SpawnButton(button1, 1);
        SpawnButton(button2, 2);
        SpawnButton(button3, 3);
        SpawnButton(button4, 4);

        SpawnPlayer(player1, 1);
        SpawnPlayer(player2, 2);
        SpawnPlayer(player3, 3);
        SpawnPlayer(player4, 4); 

        state = 0;

        // The time limit shrinks by a tenth of a second per round times difficulty. Round 5 at
        // difficulty 2 gives 10 - 0.1 * 5 * 2 = 9 seconds. Once round times difficulty reaches
        // 100, the start value is zero or below and the first Update ends the game.
        timer = timeout - 0.1f * gameController.round * GameConstants.difficulty;

        // One player is assumed unless more than one is configured.
        isSinglePlayer = true; 

        if (GameConstants.NumPlayers > 1)
        {
            isSinglePlayer = false;
        }
 
        // The two modes differ only in the instruction text shown here.
        if (isSinglePlayer)
        {
            whatToDo.text = "What you do: One person presses the buttons in the correct order";
        }
         else
        {
            whatToDo.text = "What we do: Press the buttons in the correct order (MULTIPLAYER)";

        }

        // In single-player mode the current player owns every button, so all four markers take
        // that player's color and p1 to p4 take that player's number. For a player value outside 1
        // to 4 nothing is set and the p fields keep their default 0.
        if(isSinglePlayer)
        {
            if(gameController.player == 1)
            {
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
                p1 = 1;
                p2 = 1;
                p3 = 1;
                p4 = 1;
            }
            else if (gameController.player == 2)
            {
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
                p1 = 2;
                p2 = 2;
                p3 = 2;
                p4 = 2;
            }
            else if (gameController.player == 3)
            {
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
                p1 = 3;
                p2 = 3;
                p3 = 3;
                p4 = 3;
            }
            else if (gameController.player == 4)
            {
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
                p1 = 4;
                p2 = 4;
                p3 = 4;
                p4 = 4;
            }
        }
        else
        {
            // Each owner is rolled separately from 1 to NumPlayers, because Random.Range with ints
            // excludes the upper bound. With 2 players every value is 1 or 2, and one player may
            // own all four buttons.
            p1 = Random.Range(1, GameConstants.NumPlayers + 1);
            p2 = Random.Range(1, GameConstants.NumPlayers + 1);
            p3 = Random.Range(1, GameConstants.NumPlayers + 1);
            p4 = Random.Range(1, GameConstants.NumPlayers + 1);

            // Owner number picks the marker color; only 1 to 4 have a color here, so a higher
            // owner leaves the marker's color unchanged.
            if (p1 == 1)
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
            else if (p1 == 2)
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
            else if (p1 == 3)
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
            else if (p1 == 4)
                player1.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;

            if (p2 == 1)
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
            else if (p2 == 2)
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
            else if (p2 == 3)
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
            else if (p2 == 4)
                player2.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;

            if (p3 == 1)
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
            else if (p3 == 2)
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
            else if (p3 == 3)
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
            else if (p3 == 4)
                player3.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;

            if (p4 == 1)
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
            else if (p4 == 2)
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
            else if (p4 == 3)
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
            else if (p4 == 4)
                player4.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
        }       
    }

    protected override void Update()
    {
        // The base class's per-frame work runs before the countdown.
        base.Update();

        // The countdown runs only while the game is undecided, so the shown time freezes after a
        // win or a timeout.
        if (active)
        {
            // Subtracting the frame time keeps the countdown independent of frame rate. Clamping
            // before the text update stops it from showing a negative time.
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                timer = 0f;
            }
            timerText.text = "Timer: " + timer.ToString();
        }      

        // Timeout path, taken at most once because it clears active; GameOver is set before Lose
        // is called.
        if (timer <= 0f && active)
        {
            GameConstants.GameOver = true;
            active = false;
            timer = 0f;
            gameObject.GetComponent<FadeOut>().StartFading();
            gameController.Lose();
        }
    }

    /// <summary>
    /// Picks one of four faces with equal chance, since Random.Range(0, 4) yields 0 to 3. It puts
    /// the matching sprite on the given button and writes the face code into the b field chosen by
    /// slot b. For example, a roll of 2 with b = 3 shows the X sprite and sets b3 = 3. A slot
    /// outside 1 to 4 changes the sprite but stores no code.
    /// </summary>
    private void SpawnButton(GameObject button, int b) //1=a 2=b 3=x 4=y
    {
        int a = Random.Range(0, 4);
        if (a == 0)
        {
            // Resources.Load finds the sprite by its path under a Resources folder.
            button.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Button_A");
            if (b == 1)
            {
                b1 = 1;
            }
            else if (b == 2)
            {
                b2 = 1;
            }
            else if (b == 3)
            {
                b3 = 1;
            }
            else if (b == 4)
            {
                b4 = 1;
            }
        }
        else if (a == 1)
        {
            button.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Button_B");
            if (b == 1)
            {
                b1 = 2;
            }
            else if (b == 2)
            {
                b2 = 2;
            }
            else if (b == 3)
            {
                b3 = 2;
            }
            else if (b == 4)
            {
                b4 = 2;
            }
        }
        else if (a == 2)
        {
            button.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Button_X");
            if (b == 1)
            {
                b1 = 3;
            }
            else if (b == 2)
            {
                b2 = 3;
            }
            else if (b == 3)
            {
                b3 = 3;
            }
            else if (b == 4)
            {
                b4 = 3;
            }
        }
        else if (a == 3)
        {
            button.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Button_Y");
            if (b == 1)
            {
                b1 = 4;
            }
            else if (b == 2)
            {
                b2 = 4;
            }
            else if (b == 3)
            {
                b3 = 4;
            }
            else if (b == 4)
            {
                b4 = 4;
            }
        }
    }

    private void SpawnPlayer(GameObject player, int p)
    {


    }

    /// <summary>
    /// Player one's A button (Joystick1Button0, face code 1). Each branch needs state to equal its
    /// step, the button at that step to show A, and player one to own it. A match advances state
    /// and reveals the next burger layer; at step 3 a match ends the game with Win. A wrong face, a
    /// wrong owner or an out-of-turn press calls LoseHealth and SpawnBubble(1).
    /// </summary>
    protected override void P1A()
    {
        // GetKeyDown is true only in the frame the button went down, so holding it counts as one
        // press.
        if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {

            // Only the branch for the current state can match, since each branch tests a different
            // state value.
            if (state == 0 && b1 == 1 && p1 == 1)
            {
                state = 1;
                // The arrow rises one world unit per completed step and does not move on the
                // winning press, so it ends three units above its start.
                playerArrow.transform.position += new Vector3(0, 1, 0);
                // Layers appear in order: burger2 on step one, burger3 on step two, burger4 on
                // step three and burger5 on the win.
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 1 && p2 == 1)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 1 && p3 == 1)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 1 && p4 == 1 && active)
            {
                // Cleared before Win so that Update stops the countdown and cannot also call Lose.
                active = false; 
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                // Penalty for any press that does not fit the current step; SpawnBubble gets the
                // number of the player who pressed.
                LoseHealth();
                SpawnBubble(1);
            }
        }
    }
       
    /// <summary>
    /// Player one's B button (Joystick1Button1), matching face code 2. For example, with b1 = 2 and
    /// p1 = 1, a B press at state 0 sets state to 1, lifts the arrow and shows the meat layer. The
    /// same press with p1 = 2 costs player one health instead.
    /// </summary>
    protected override void P1B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button1))
        { 
            if (state == 0 && b1 == 2 && p1 == 1)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 2 && p2 == 1)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 2 && p3 == 1)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 2 && p4 == 1 && active)
            { 
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(1);
            }
        }
    }
 
    /// <summary>
    /// Player one's X button (Joystick1Button2) matches face code 3; the steps and penalty are the
    /// same as in P1A.
    /// </summary>
    protected override void P1X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button2))
        {

            // Example: with b1 = 3 and p1 = 1, this branch moves the game from the first button to
            // the second.
            if (state == 0 && b1 == 3 && p1 == 1)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 3 && p2 == 1)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 3 && p3 == 1)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 3 && p4 == 1 && active)
            {
                active = false; 
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(1);
            }
        }
    }
    
    /// <summary>
    /// Player one's Y button (Joystick1Button3) matches face code 4.
    /// </summary>
    protected override void P1Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick1Button3))
        {

            // Example: at state 2 with b3 = 4 and p3 = 1, the first two branches fail and the
            // third sets state to 3 and shows lettuce.
            if (state == 0 && b1 == 4 && p1 == 1)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 4 && p2 == 1)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 4 && p3 == 1)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 4 && p4 == 1 && active)
            { 
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win(); 
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(1);
            }
        }
    }
       
    /// <summary>
    /// Player two's handlers mirror player one's but read joystick 2, need an owner value of 2 and
    /// report misses with SpawnBubble(2). Button0 here matches face code 1.
    /// </summary>
    protected override void P2A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {

            // In single-player mode p1 to p4 all hold the current player's number. Unless that
            // player is 2, no branch here can match, and every press from joystick 2 falls to the
            // penalty.
            if (state == 0 && b1 == 1 && p1 == 2)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 1 && p2 == 2)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 1 && p3 == 2)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 1 && p4 == 2 && active)
            { 
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(2);
            }
        }
    }
      
    /// <summary>
    /// Joystick2Button1 is player two's B, matching face code 2 on buttons owned by player 2.
    /// </summary>
    protected override void P2B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button1))
        {
            // With rolled owners such as p1 = 1 and p2 = 2, player one must clear the first button
            // before this handler can match at state 1.
            if (state == 0 && b1 == 2 && p1 == 2)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 2 && p2 == 2)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 2 && p3 == 2)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 2 && p4 == 2 && active)
            { 
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(2);
            }
        }
    }
     
    /// <summary>
    /// Joystick2Button2 is player two's X, matching face code 3.
    /// </summary>
    protected override void P2X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button2))
        {

            if (state == 0 && b1 == 3 && p1 == 2)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 3 && p2 == 2)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 3 && p3 == 2)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 3 && p4 == 2 && active)
            { 
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(2);
            }
        }
    }
    
    /// <summary>
    /// Joystick2Button3 is player two's Y, matching face code 4.
    /// </summary>
    protected override void P2Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick2Button3))
        {

            if (state == 0 && b1 == 4 && p1 == 2)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 4 && p2 == 2)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 4 && p3 == 2)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 4 && p4 == 2 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                // A Y press from player two that fits no step costs health, even when another
                // player owns the current button.
                LoseHealth();
                SpawnBubble(2);
            }
        }
    }

    /// <summary>
    /// Player three's handlers read joystick 3 and need an owner value of 3. They can match only
    /// when NumPlayers is at least 3, or when player three is the single player.
    /// </summary>
    protected override void P3A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {

            // Button0 of joystick 3 matches face code 1 on a button owned by player 3.
            if (state == 0 && b1 == 1 && p1 == 3)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 1 && p2 == 3)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 1 && p3 == 3)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 1 && p4 == 3 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(3);
            }
        }
    }

    /// <summary>
    /// Joystick3Button1 is player three's B, matching face code 2.
    /// </summary>
    protected override void P3B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button1))
        {
            if (state == 0 && b1 == 2 && p1 == 3)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 2 && p2 == 3)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 2 && p3 == 3)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 2 && p4 == 3 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(3);
            }
        }
    }

    /// <summary>
    /// Joystick3Button2 is player three's X, matching face code 3.
    /// </summary>
    protected override void P3X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button2))
        {

            if (state == 0 && b1 == 3 && p1 == 3)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 3 && p2 == 3)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 3 && p3 == 3)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 3 && p4 == 3 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(3);
            }
        }
    }

    /// <summary>
    /// Joystick3Button3 is player three's Y, matching face code 4.
    /// </summary>
    protected override void P3Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick3Button3))
        {

            if (state == 0 && b1 == 4 && p1 == 3)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 4 && p2 == 3)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 4 && p3 == 3)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 4 && p4 == 3 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                // Bubble number 3 marks player three as the one who missed.
                LoseHealth();
                SpawnBubble(3);
            }
        }
    }       

    /// <summary>
    /// Player four's handlers read joystick 4 and need an owner value of 4. They can match only
    /// when NumPlayers is at least 4, or when player four is the single player. Button0 matches
    /// face code 1.
    /// </summary>
    protected override void P4A()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {

            if (state == 0 && b1 == 1 && p1 == 4)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 1 && p2 == 4)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 1 && p3 == 4)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 1 && p4 == 4 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(4);
            }
        }
    }

    /// <summary>
    /// Joystick4Button1 is player four's B, matching face code 2.
    /// </summary>
    protected override void P4B()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button1))
        {
            if (state == 0 && b1 == 2 && p1 == 4)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 2 && p2 == 4)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 2 && p3 == 4)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 2 && p4 == 4 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(4);
            }
        }
    }

    /// <summary>
    /// Joystick4Button2 is player four's X, matching face code 3.
    /// </summary>
    protected override void P4X()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button2))
        {

            if (state == 0 && b1 == 3 && p1 == 4)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 3 && p2 == 4)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 3 && p3 == 4)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 3 && p4 == 4 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                LoseHealth();
                SpawnBubble(4);
            }
        }
    }

    /// <summary>
    /// Joystick4Button3 is player four's Y, matching face code 4; this is the last of the sixteen
    /// face and joystick pairs.
    /// </summary>
    protected override void P4Y()
    {
        if (Input.GetKeyDown(KeyCode.Joystick4Button3))
        {

            if (state == 0 && b1 == 4 && p1 == 4)
            {
                state = 1;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_meat");
            }
            else if (state == 1 && b2 == 4 && p2 == 4)
            {
                state = 2;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_cheese");
            }
            else if (state == 2 && b3 == 4 && p3 == 4)
            {
                state = 3;
                playerArrow.transform.position += new Vector3(0, 1, 0);
                burger4.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_lettuce");
            }
            else if (state == 3 && b4 == 4 && p4 == 4 && active)
            {
                active = false;
                gameObject.GetComponent<FadeOut>().StartFading();
                gameController.Win();
                burger5.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/cheeseburger_top_bun");
            }
            else
            {
                // Player four's miss lowers health and shows bubble 4; state is left unchanged, so
                // the same button stays due.
                LoseHealth();
                SpawnBubble(4);
            }
        }
    }    
}
