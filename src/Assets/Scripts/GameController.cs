/*
 * Runs the round loop: each round the four score colors are shuffled across the player slots, a
 * player and a mini-game are picked, and that mini-game's prefab is spawned. Start loads every
 * prefab from Resources and schedules ChoosePlayer. ChoosePlayer shuffles the colors, picks
 * randGame and player, may spawn a waving ghost, and schedules StartMiniGame one second later. Win
 * and Lose each advance round and schedule the next ChoosePlayer, so a round has to end in one of
 * them for play to go on. Lose costs 20 health, and UpdateHealth ends the game at zero by storing
 * the round in GameConstants and loading the Credits scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    //Standard health and round
    public int health;
    /// <summary>
    /// Starts at 1. GameOver copies it into GameConstants.finalRound, and Lose raises it only after
    /// UpdateHealth, so the losing round is the one recorded.
    /// </summary>
    public int round;

    //Game objects: health bar, round display, timer, and task display
    public GameObject healthBar;
    /// <summary>
    /// Set to "Round N" in Start and again at every ChoosePlayer.
    /// </summary>
    public Text roundText;
    public Text timerText;
    public Text whatToDo;

    //Generate a random game
    private int randGame;

    //Mini-games
    private Object minigame1;
    /// <summary>
    /// Each slot belongs to the randGame value with the same number, and StartMiniGame instantiates
    /// the matching prefab at the origin.
    /// </summary>
    private Object minigame2;
    private Object minigame3;
    private Object minigame4;
    private Object minigame5;
    private Object minigame6;
    private Object minigame7;
    private Object minigame8;

    //Ghosts that show the player and their color
    private Object ghostGreen;
    /// <summary>
    /// ShowPlayer picks one of these by the chosen player's color: GameConstants.color1 is orange,
    /// color2 green, color3 pink and color4 yellow.
    /// </summary>
    private Object ghostPink;
    private Object ghostOrange;
    private Object ghostYellow;

    //Fireworks for the winning screen
    private Object fireworks;

    //Crowds for the winning screen
    private Object crowd;
    /// <summary>
    /// Holds the crowd spawned by Win so that CancelFireworks can destroy it 1.5 seconds later.
    /// </summary>
    private GameObject crowdObject;

    //Colors for the players/score
    public GameObject color1, color2, color3, color4;
    /// <summary>
    /// Chosen player number, from 1 to NumPlayers, which ShowPlayer reads to pick the ghost. It is
    /// hidden inside SetRandomPlayerColors by a loop variable of the same name.
    /// </summary>
    public int player = 1;

    //Initializes variables
    void Start () {
        
        // Lose lowers health by 20 each time, so starting from 100 the fifth loss brings it to 0
        // and ends the game.
        health = 100;
        round = 1;

		roundText.text = "Round 1";
		// The first round starts one second after load, so the Resources loads below are finished
		// before ChoosePlayer runs.
		Invoke("ChoosePlayer", 1f);
        
        minigame1 = Resources.Load("Prefabs/Minigame1");
        minigame2 = Resources.Load("Prefabs/MiniGame2");
        minigame3 = Resources.Load("Prefabs/MiniGame3");
        minigame4 = Resources.Load("Prefabs/MiniGame4");
        minigame5 = Resources.Load("Prefabs/MiniGame5");
        minigame6 = Resources.Load("Prefabs/MiniGame6");
        minigame7 = Resources.Load("Prefabs/MiniGame7");
        minigame8 = Resources.Load("Prefabs/MiniGame8");

        ghostGreen = Resources.Load("Prefabs/GhostGreen_Wave");
        ghostPink = Resources.Load("Prefabs/GhostPink_Wave");
        ghostOrange = Resources.Load("Prefabs/GhostOrange_Wave");
        ghostYellow = Resources.Load("Prefabs/GhostYellow_Wave");

        fireworks = Resources.Load("Prefabs/Fireworks");

        crowd = Resources.Load("Prefabs/Crowd");

        // The flag lives on GameConstants and keeps its value across scene loads, so it is reset
        // for each new game.
        GameConstants.GameOver = false;

    }

    //Unused
    void Update () {

    }

    //Chooses the player to show
    public void ChoosePlayer()
    {
        //Updates the round
        roundText.text = "Round " + round.ToString();
        
        // Colors are reshuffled before the player is picked, so ShowPlayer looks up the ghost with
        // this round's colors.
        SetRandomPlayerColors();

        //Generate a random game
        randGame = Random.Range(2, 7);

        //If 2+ players, may chose game with ghost showing the color
        if (GameConstants.NumPlayers > 1)
        {
            // Integer Random.Range leaves out its upper bound, so one player gets games 2 to 6,
            // and two or more players get 2 to 8, which adds the ghost-color games 7 and 8.
            randGame = Random.Range(2, 9);
        }

        //Chose player number
        player = Random.Range(1, GameConstants.NumPlayers + 1);

        //Spawn ghosts
        if(randGame < 7 && randGame != 5 && randGame != 4)
        {
            // Ghosts appear only for games 2, 3 and 6: the test excludes 4 and 5, and randGame < 7
            // excludes 7 and 8. For example, NumPlayers 3, randGame 6 and player 2 spawn one ghost
            // in Player2Color.
            ShowPlayer();
        }
        
        //Start game
        Invoke("StartMiniGame", 1f);
    }

    //Starts Mini game based on random game number
    public void StartMiniGame()
    {
        // Checks randGame against each value in turn. Any value outside 1 to 8 spawns nothing.
        if (randGame == 1)
        {
            Instantiate(minigame1, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 2)
        {
            Instantiate(minigame2, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 3)
        {
            Instantiate(minigame3, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 4)
        {
            Instantiate(minigame4, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 5)
        {
            Instantiate(minigame5, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 6)
        {
            Instantiate(minigame6, new Vector3(0, 0, 0), Quaternion.identity);
        }

        //Ghost Color mini-games
        else if (randGame == 7)
        {
            Instantiate(minigame7, new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (randGame == 8)
        {
            Instantiate(minigame8, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }
    
    //Updates health bar
    public void UpdateHealth()
    {
        //Only has multiples of 5 in sprites, calculate the highest multiple
        int health_multiple = (health / 5) * 5;

        //Check for game over
        if (health_multiple <= 0)
        {
            // Integer division truncates, so health 47 gives 45 and health 1 to 4 gives 0. Any
            // health at or below zero is clamped to 0 before GameOver runs.
            health = 0;
            health_multiple = 0;
            // GameOver returns here and the rest of the method still runs, so the cd_0 sprite is
            // set as well.
            GameOver();
        }

        // For example, health 80 loads "Sprites/Health/cd_80_red". A sprite must exist for each
        // multiple of 5 that health can reach, or Resources.Load gives null.
        string s = "Sprites/Health/cd_" + health_multiple.ToString() + "_red";
        healthBar.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(s);
    }

    //Sets the color of players scores based on the number of players
    private void SetRandomPlayerColors()
    {
        // One flag per palette color, so no color is given to two slots.
        bool color1Chosen = false, color2Chosen = false, color3Chosen = false, color4Chosen = false;

        int colorChoice;
        bool found = false;

        //For each # of players in the game
        for (int player=0; player < 4; player++)
        {
            // All four slots get a color whatever NumPlayers is, so the four colors always form a
            // permutation. The checks after the loop then black out the unused slots.
            found = false;

            //Chose color nonrepeating from the 4 colors
            while (!found)
            {
                // Draws 0 to 3 again until it hits a free color. The last slot may take several
                // draws, but it always ends, because exactly one color is still free by then.
                colorChoice = Random.Range(0, 4);

                if (colorChoice == 0 && !color1Chosen)
                {                    
                   	// Here player is the local slot index 0 to 3, not the field of the same name.
                   	ChangeColor(player, 0);
                    color1Chosen = true;
                    found = true;
                }
                else if (colorChoice == 1 && !color2Chosen)
                {
                	ChangeColor(player, 1);
                    color2Chosen = true;
                    found = true;
                }
                else if (colorChoice == 2 && !color3Chosen)
                {
                	ChangeColor(player, 2);
                    color3Chosen = true;
                    found = true;
                }
                else if (colorChoice == 3 && !color4Chosen) 
                {
                	ChangeColor(player, 3);
                    color4Chosen = true;
                    found = true;
                }
            }
        }

        //If the color is not used for that player count, make black
        if (GameConstants.NumPlayers < 4)
        {
            // Only the score sprites turn black; GameConstants.Player4Color and the others keep
            // their shuffled color. For example, NumPlayers 2 blackens color3 and color4.
            color4.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f);
        }
        if (GameConstants.NumPlayers < 3)
        {
            color3.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f);
        }
        if (GameConstants.NumPlayers < 2)
        {
            color2.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f);
        }

    }

    //Changes the color of player p's score
    private void ChangeColor(int p, int c)
    {
        //Player 1
        if(p == 0)
        {
            // p picks the score slot (0 to 3) and c the palette color (0 to 3). Each branch sets
            // both the sprite and the matching GameConstants.PlayerNColor that ShowPlayer reads
            // later. Out-of-range values change nothing.
            if(c == 0)
            {
                color1.GetComponent<SpriteRenderer>().color = GameConstants.color1;
                GameConstants.Player1Color = GameConstants.color1;
            }
            else if(c == 1)
            {
                color1.GetComponent<SpriteRenderer>().color = GameConstants.color2;
                GameConstants.Player1Color = GameConstants.color2;
            }
            else if(c == 2)
            {
                color1.GetComponent<SpriteRenderer>().color = GameConstants.color3;
                GameConstants.Player1Color = GameConstants.color3;
            }
            else if(c == 3)
            {
                color1.GetComponent<SpriteRenderer>().color = GameConstants.color4;
                GameConstants.Player1Color = GameConstants.color4;
            }
        }//Player 2
        else if(p == 1)
        {
            if (c == 0)
            {
                color2.GetComponent<SpriteRenderer>().color = GameConstants.color1;
                GameConstants.Player2Color = GameConstants.color1;
            }
            else if (c == 1)
            {
                color2.GetComponent<SpriteRenderer>().color = GameConstants.color2;
                GameConstants.Player2Color = GameConstants.color2;
            }
            else if (c == 2)
            {
                color2.GetComponent<SpriteRenderer>().color = GameConstants.color3;
                GameConstants.Player2Color = GameConstants.color3;
            }
            else if (c == 3)
            {
                color2.GetComponent<SpriteRenderer>().color = GameConstants.color4;
                GameConstants.Player2Color = GameConstants.color4;
            }
        }//Player 3
        else if(p == 2)
        {
            if (c == 0)
            {
                color3.GetComponent<SpriteRenderer>().color = GameConstants.color1;
                GameConstants.Player3Color = GameConstants.color1;
            }
            else if (c == 1)
            {
                color3.GetComponent<SpriteRenderer>().color = GameConstants.color2;
                GameConstants.Player3Color = GameConstants.color2;
            }
            else if (c == 2)
            {
                color3.GetComponent<SpriteRenderer>().color = GameConstants.color3;
                GameConstants.Player3Color = GameConstants.color3;
            }
            else if (c == 3)
            {
                color3.GetComponent<SpriteRenderer>().color = GameConstants.color4;
                GameConstants.Player3Color = GameConstants.color4;
            }
        }//Player 4
        else if(p == 3)
        {
            if (c == 0)
            {
                color4.GetComponent<SpriteRenderer>().color = GameConstants.color1;
                GameConstants.Player4Color = GameConstants.color1;
            }
            else if (c == 1)
            {
                color4.GetComponent<SpriteRenderer>().color = GameConstants.color2;
                GameConstants.Player4Color = GameConstants.color2;
            }
            else if (c == 2)
            {
                color4.GetComponent<SpriteRenderer>().color = GameConstants.color3;
                GameConstants.Player4Color = GameConstants.color3;
            }
            else if (c == 3)
            {
                color4.GetComponent<SpriteRenderer>().color = GameConstants.color4;
                GameConstants.Player4Color = GameConstants.color4;
            }
        }

    }

    //Spawns waving ghost based on the generated player and their color with which ghost to display
    private void ShowPlayer()
    {
        // dir picks the left or right side with equal chance. The ghost then spawns 3 to 7 units
        // from center on that side, at y -4.5.
        float dir = 1f;
        if (Random.Range(0, 2) == 0)
        {
            dir = -1f;
        }

        if (player == 1)
        {
            // The player colors were copied from the palette in ChangeColor, so exactly one of
            // these branches matches.
            if (GameConstants.Player1Color == GameConstants.color1)
            {
                Instantiate(ghostOrange, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player1Color == GameConstants.color2)
            {
                Instantiate(ghostGreen, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player1Color == GameConstants.color3)
            {
                Instantiate(ghostPink, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player1Color == GameConstants.color4)
            {
                Instantiate(ghostYellow, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
        }else if (player == 2)
        {
            if (GameConstants.Player2Color == GameConstants.color1)
            {
                Instantiate(ghostOrange, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player2Color == GameConstants.color2)
            {
                Instantiate(ghostGreen, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player2Color == GameConstants.color3)
            {
                Instantiate(ghostPink, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player2Color == GameConstants.color4)
            {
                Instantiate(ghostYellow, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
        }
        else if (player == 3)
        {
            if (GameConstants.Player3Color == GameConstants.color1)
            {
                Instantiate(ghostOrange, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player3Color == GameConstants.color2)
            {
                Instantiate(ghostGreen, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player3Color == GameConstants.color3)
            {
                Instantiate(ghostPink, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player3Color == GameConstants.color4)
            {
                Instantiate(ghostYellow, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
        }
        else if (player == 4)
        {
            if (GameConstants.Player4Color == GameConstants.color1)
            {
                Instantiate(ghostOrange, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player4Color == GameConstants.color2)
            {
                Instantiate(ghostGreen, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player4Color == GameConstants.color3)
            {
                Instantiate(ghostPink, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
            else if (GameConstants.Player4Color == GameConstants.color4)
            {
                Instantiate(ghostYellow, new Vector3(dir * Random.Range(3f, 7f), -4.5f, 0), Quaternion.identity);
            }
        }
    }

    //Loads game over screen when dead
    private void GameOver()
    {
        // Stored in GameConstants so the Credits scene, where CreditsScore shows it, can still
        // read it after this scene is unloaded.
        GameConstants.finalRound = round;
        Application.LoadLevel("Credits");
    }
    
    //Loss function, sets up game for next round on lose
    public void Lose()
    {
        // Health is updated before round rises, so a loss that ends the game records the current
        // round, not the next one.
        health -= 20;
        UpdateHealth();
        round += 1;
        // The next round starts two seconds after a loss.
        Invoke("ChoosePlayer", 2f);
        Debug.Log("LOSE");

    }

    //Win function, sets up game for next round on win and launches fireworks, crowd
    public void Win()
    {
        round += 1;
        Invoke("ChoosePlayer", 2f);
        Debug.Log("WIN");

        // Fireworks spawn every 0.1 seconds until CancelFireworks stops them at 1.5 seconds, about
        // fifteen bursts. The crowd is removed at the same time, before the next ChoosePlayer at 2
        // seconds.
        InvokeRepeating("SpawnFireworks", 0.1f, 0.1f);
        Invoke("CancelFireworks", 1.5f);
        // Kept in crowdObject so CancelFireworks can destroy this instance.
        crowdObject = Instantiate(crowd) as GameObject;
    }

    //Spawns fireworks randomly
    private void SpawnFireworks()
    {
        // Random point with x from -7 to 7 and y from -4 to 4, the same area the credits screen
        // uses.
        Instantiate(fireworks, new Vector3(Random.Range(-7f, 7f), Random.Range(-4f, 4f), 0), Quaternion.identity);
    }

    //Cancels the spawning and gets rid of the crowd
    private void CancelFireworks()
    {
        CancelInvoke("SpawnFireworks");
        // Unity's null test is also true for a destroyed object, so the Destroy is skipped if the
        // crowd is already gone.
        if (crowdObject != null)
        {
            Destroy(crowdObject);
        }
    }
}
