/*
 * Runs a two-player rowing mini-game. Start picks two different random players, tints the two
 * player sprites with their colours and picks which one rows first. While canRow is set, Update
 * waits for the player whose turn it is (side 0: p1 pushing left, side 1: p2 pushing right) to
 * push the stick past 0.5. SwitchSide then counts the stroke and moves the small boat, ActivateRow
 * hands the turn over 0.1 s later, and rowing is re-armed only once the new rower's stick is back
 * near the centre. Twenty-five strokes win; running out of time loses.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame7 : ButtonPresses {
	private bool active = true;
	private float timer;
	private int p1;
	private int p2;
	public int counter;
	public GameObject smallBoat;
	public GameObject bigBoat;
	public GameObject player1;
	public GameObject player2;
	private int side;
	private bool rowCheck;
	public GameObject joystick;
	private bool canRow = true;

	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What we do: Each player alternates and rows the boat using the joystick";
		// Example: round 3 at difficulty 1 gives 17.5 - 0.2 * 3 * 1 = 16.9 seconds.
		timer = 17.5f - 0.2f * gameController.round * GameConstants.difficulty;
		p1 = Random.Range(1, GameConstants.NumPlayers + 1);
		p2 = p1;
		// Rerolls until the second player differs from the first, so it can finish only when
		// NumPlayers is at least 2.
		while (p2 == p1) {
			p2 = Random.Range (1, GameConstants.NumPlayers + 1);
		}
		counter = 0;
		rowCheck = false;

		//set boats
		if (p1 == 1) {
			player1.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
		}
		else if (p1 == 2) {
			player1.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
		}
		else if (p1 == 3) {
			player1.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
		}
		else if (p1 == 4) {
			player1.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
		}

		if (p2 == 1) {
			player2.GetComponent<SpriteRenderer>().color = GameConstants.Player1Color;
		}
		else if (p2 == 2) {
			player2.GetComponent<SpriteRenderer>().color = GameConstants.Player2Color;
		}
		else if (p2 == 3) {
			player2.GetComponent<SpriteRenderer>().color = GameConstants.Player3Color;
		}
		else if (p2 == 4) {
			player2.GetComponent<SpriteRenderer>().color = GameConstants.Player4Color;
		}

		// The starting side decides who rows first and which boat and stick frames show: frames 1
		// and 0 for p1 pushing left, frames 2 and 2 for p2 pushing right.
		side = Random.Range (0, 2);
		if (side == 0) {
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[1];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[0];
		}
		else if (side == 1) {
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[2];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[2];
		}
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();

		if (active) {
			timer -= Time.deltaTime;
			if (timer <= 0)
				timer = 0;
			timerText.text = "Timer: " + timer.ToString();
		}
		
		if (timer <= 0 && active) {
			GameConstants.GameOver = true;
			active = false;
			timer = 0f;
			gameObject.GetComponent<FadeOut>().StartFading();
			gameController.Lose();
		}

		// Only the current side's player is read, and each stroke clears canRow and rowCheck so no
		// second stroke can count until ActivateRow and the release check below have both run.
		if (canRow) {
			if (side == 0) {
				if (p1 == 1 && Input.GetAxis("Horizontal") < -.5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p1 == 2 && Input.GetAxis("Horizontal2") < -.5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p1 == 3 && Input.GetAxis("Horizontal3") < -.5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p1 == 4 && Input.GetAxis("Horizontal4") < -.5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
			}
			else if (side == 1) {
				if (p2 == 1 && Input.GetAxis("Horizontal") > .5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p2 == 2 && Input.GetAxis("Horizontal2") > .5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p2 == 3 && Input.GetAxis("Horizontal3") > .5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
				else if (p2 == 4 && Input.GetAxis("Horizontal4") > .5f) {
					rowCheck = false;
					canRow = false;
					SwitchSide();
				}
			}
		}

		// rowCheck is set only by ActivateRow after the side has flipped, so this reads the stick
		// of the player who rows next and re-arms rowing once it is within 0.5 of centre.
		if (rowCheck) {
			if (side == 0) {
				if (p1 == 1 && Mathf.Abs(Input.GetAxis("Horizontal")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p1 == 2 && Mathf.Abs(Input.GetAxis("Horizontal2")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p1 == 3 && Mathf.Abs(Input.GetAxis("Horizontal3")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p1 == 4 && Mathf.Abs(Input.GetAxis("Horizontal4")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
			}
			else if (side == 1) {
				if (p2 == 1 && Mathf.Abs(Input.GetAxis("Horizontal")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p2 == 2 && Mathf.Abs(Input.GetAxis("Horizontal2")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p2 == 3 && Mathf.Abs(Input.GetAxis("Horizontal3")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
				else if (p2 == 4 && Mathf.Abs(Input.GetAxis("Horizontal4")) < 0.5f) {
					rowCheck = false;
					canRow = true;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing once the game has been won or lost; each stroke shows the neutral frames (boat
	/// 0, stick 1) and moves the small boat 0.2 units, so the 25 strokes that win carry it 5 units.
	/// </summary>
	void SwitchSide() {
		if (active) {
			counter += 1;
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[0];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[1];
			smallBoat.transform.position += new Vector3(.2f, 0, 0);
			Invoke("ActivateRow", .1f);
			if (counter == 25 && active) {
				active = false;
				gameObject.GetComponent<FadeOut>().StartFading();
				gameController.Win();
			}
		}
	}

	/// <summary>
	/// Runs 0.1 s after a stroke: flips the turn to the other player, shows that side's frames and
	/// starts waiting for the release.
	/// </summary>
	void ActivateRow() {
		if (side == 0) {
			side = 1;
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[2];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[2];
		}
		else if (side == 1) {
			side = 0;
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[1];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[0];
		}
		rowCheck = true;
	}
}
