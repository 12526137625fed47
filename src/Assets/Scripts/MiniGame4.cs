/*
 * Runs a dance round. Start loads four arrow prefabs, decides whether one player or everyone
 * plays, and schedules SpawnArrow on a repeating timer. Each spawn places an arrow at the bottom
 * of one of four lanes and sets it moving upward. It then parents the arrow here, colours it for
 * its player, and stores that player and a direction code from 0 to 3 on its ArrowController.
 * Update counts a fixed timer down, calls Lose at zero, and calls Win once the static points total
 * reaches 10000 per player, with active letting only the first outcome through.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame4 : ButtonPresses {
	
	/// <summary>
	/// Static, so every instance shares it; Start resets it to 1.
	/// </summary>
	public static int multiplier = 1;
    /// <summary>
    /// A solo round is only possible with one player; with more players, everyone's arrows appear.
    /// </summary>
    bool isSinglePlayer;
    float spawnTime = .75f;
	/// <summary>
	/// Fixed at 10 seconds; unlike the other rounds, it does not shrink with round or add
	/// StartTime.
	/// </summary>
	float timer = 10;
	float speed = 3;

  /// <summary>
  /// Static running score, reset to 0 in Start; the win check reads it every frame.
  /// </summary>
  public static int points;

  private Object arrowD;
  private Object arrowU;
  private Object arrowR;
  private Object arrowL;
  private GameObject clone;

	public bool active = true;
	// Use this for initialization
	protected override void Start () {
		base.Start ();

        arrowD = Resources.Load("Prefabs/ddr_down_arrow");
        arrowU = Resources.Load("Prefabs/ddr_up_arrow");
        arrowR = Resources.Load("Prefabs/ddr_right_arrow");
        arrowL = Resources.Load("Prefabs/ddr_left_arrow");
        // Random.Range(0, 2) returns 0 or 1, so a solo round is a 50% chance before the
        // player-count override.
        isSinglePlayer = Random.Range(0, 2) == 0;

        if (GameConstants.NumPlayers > 1)
        {
            isSinglePlayer = false;
        }

        if (isSinglePlayer)
        {
            whatToDo.text = "What you do: Dance!";
        }
        else
        {
            whatToDo.text = "What we do: Everyone dance!!";
        }
        // The first spawn comes after 1 second, then one every 0.75 - 0.012*round*difficulty
        // seconds; for example, round 5 and difficulty 2 give 0.75 - 0.12 = 0.63 s.
        InvokeRepeating("SpawnArrow", 1, spawnTime - .012f * gameController.round * GameConstants.difficulty);
        multiplier = 1;
        points = 0;
	}

		// Update is called once per frame
		protected override void Update()
		{
		base.Update ();
			if (active) {
				timer -= Time.deltaTime;
				
				if (timer <= 0) {
					timer = 0;
				}
				timerText.text = "Timer: " + timer.ToString ();
			}
			
			
			if (timer <= 0 && active) {
				GameConstants.GameOver = true;
				active = false;
				timer = 0;
				gameObject.GetComponent <FadeOut>().StartFading();
				gameController.Lose();
			}
			
			// The goal scales with the player count, so two players need 20000 points.
			if (points >= 10000*GameConstants.NumPlayers && active) {
				active = false;
				gameObject.GetComponent <FadeOut>().StartFading();
				gameController.Win();
			}

			Debug.Log (points);
			    
			
		}

    /// <summary>
    /// Solo rounds give every arrow to gameController.player. Otherwise each arrow goes to a random
    /// player from 1 to NumPlayers, since the int upper bound of Random.Range is exclusive.
    /// </summary>
    void SpawnArrow()
    {
        if (isSinglePlayer)
        {
            
            int arrow = Random.Range(0, 4);

            if (arrow == 0)
            {
                // Lanes run left to right as L, D, U, R at x = -1.5, -0.5, 0.5, 1.5, all starting
                // at y = -5, with direction codes 0 to 3 in the same order.
                clone = Instantiate(arrowL, new Vector3(-1.5f, -5, 0), Quaternion.identity) as GameObject;
                // Arrows rise faster in later rounds: round 10 gives 3 + 0.1*10 = 4 units per
                // second.
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                // Parenting places the arrow under this object in the hierarchy, so destroying
                // this object destroys the arrow too.
                clone.transform.parent = transform;
                ChooseColor(clone, gameController.player);
                clone.GetComponent<ArrowController>().player = gameController.player;
                clone.GetComponent<ArrowController>().direction = 0;
            }
            else if (arrow == 1)
            {
                clone = Instantiate(arrowD, new Vector3(-.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, gameController.player);
                clone.GetComponent<ArrowController>().player = gameController.player;
                clone.GetComponent<ArrowController>().direction = 1;
            }
            else if (arrow == 2)
            {
                clone = Instantiate(arrowU, new Vector3(.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, gameController.player);
                clone.GetComponent<ArrowController>().player = gameController.player;
                clone.GetComponent<ArrowController>().direction = 2;
            }
            else if (arrow == 3)
            {
                clone = Instantiate(arrowR, new Vector3(1.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, gameController.player);
                clone.GetComponent<ArrowController>().player = gameController.player;
                clone.GetComponent<ArrowController>().direction = 3;
            }
        }

        else
        {
            int arrow = Random.Range(0, 4);
            // The player is drawn per arrow, so consecutive arrows can belong to different
            // players.
            int player = Random.Range(1, GameConstants.NumPlayers + 1);
            
            if (arrow == 0)
            {
                clone = Instantiate(arrowL, new Vector3(-1.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, player);
                clone.GetComponent<ArrowController>().player = player;
                clone.GetComponent<ArrowController>().direction = 0;
            }
            else if (arrow == 1)
            {
                clone = Instantiate(arrowD, new Vector3(-.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, player);
                clone.GetComponent<ArrowController>().player = player;
                clone.GetComponent<ArrowController>().direction = 1;
            }
            else if (arrow == 2)
            {
                clone = Instantiate(arrowU, new Vector3(.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, player);
                clone.GetComponent<ArrowController>().player = player;
                clone.GetComponent<ArrowController>().direction = 2;
            }
            else if (arrow == 3)
            {
                clone = Instantiate(arrowR, new Vector3(1.5f, -5, 0), Quaternion.identity) as GameObject;
                clone.rigidbody2D.velocity = new Vector3(0f, speed + .1f * gameController.round, 0);
                clone.transform.parent = transform;
                ChooseColor(clone, player);
                clone.GetComponent<ArrowController>().player = player;
                clone.GetComponent<ArrowController>().direction = 3;
            }
        }
    }
    /// <summary>
    /// Tints the sprite with the player's colour from GameConstants; a player number outside 1 to 4
    /// leaves the prefab's colour unchanged.
    /// </summary>
    void ChooseColor(GameObject obj, int player)
    {
        if (player == 1)
        {
            obj.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
        }
        else if (player == 2)
        {
            obj.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
        }
        else if (player == 3)
        {
            obj.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
        }
        else if (player == 4)
        {
            obj.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
        }
    }
	
}
