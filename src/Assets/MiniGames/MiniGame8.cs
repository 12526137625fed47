/*
 * Runs a team rowing mini-game in which every player must push the stick the same way at once.
 * Start sets the timer and a random first side. While canRow is set, Update registers a stroke
 * only when every player's axis for the current player count is past 0.5 in that side's direction
 * (left for side 0, right for side 1). SwitchSide counts the stroke and moves the boat,
 * ActivateRow flips the side 0.1 s later, and rowing re-arms once the sticks are released. Ten
 * strokes win; running out of time loses.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame8 : ButtonPresses {
	private bool active = true;
	private float timer;
	private int p1;
	private int p2;
	public int counter;
	public GameObject smallBoat;
	public GameObject bigBoat;
	private int side;
	private bool rowCheck;
	public GameObject joystick;
	private bool canRow = true;
	
	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What we do: EVERYONE needs to row by flicking controller to the side and releasing at the same time";
		// More players get more time: round 2 at difficulty 2 gives 20 - 0.25 * 2 * 2 = 19
		// seconds, 38 with three players and 57 with four.
		timer = 20f - 0.25f * gameController.round * GameConstants.difficulty;
		if (GameConstants.NumPlayers == 3) {
			timer *= 2;
		}
		else if (GameConstants.NumPlayers == 4) {
			timer *= 3;
		}
		counter = 0;
		rowCheck = false;

		// Side 0 asks for a push left and side 1 for a push right; the frames chosen here match
		// the ones ActivateRow sets for each side.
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
		base.Update();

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

		if (canRow) {
			if (side == 0) {
				// Only player counts 2, 3 and 4 have a branch; with any other count no stroke can
				// register.
				if (GameConstants.NumPlayers == 2) {
					if (Input.GetAxis("Horizontal") < -.5f && Input.GetAxis("Horizontal2") < -.5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
				else if (GameConstants.NumPlayers == 3) {
					if (Input.GetAxis("Horizontal") < -.5f && Input.GetAxis("Horizontal2") < -.5f && Input.GetAxis("Horizontal3") < -.5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
				else if (GameConstants.NumPlayers == 4) {
					if (Input.GetAxis("Horizontal") < -.5f && Input.GetAxis("Horizontal2") < -.5f && Input.GetAxis("Horizontal3") < -.5f  && Input.GetAxis("Horizontal4") < -.5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
			}
			else if (side == 1) {
				if (GameConstants.NumPlayers == 2) {
					if (Input.GetAxis("Horizontal") > .5f && Input.GetAxis("Horizontal2") > .5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
				else if (GameConstants.NumPlayers == 3) {
					if (Input.GetAxis("Horizontal") > .5f && Input.GetAxis("Horizontal2") > .5f && Input.GetAxis("Horizontal3") > .5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
				else if (GameConstants.NumPlayers == 4) {
					if (Input.GetAxis("Horizontal") > .5f && Input.GetAxis("Horizontal2") > .5f && Input.GetAxis("Horizontal3") > .5f  && Input.GetAxis("Horizontal4") > .5f) {
						rowCheck = false;
						canRow = false;
						SwitchSide();
					}
				}
			}
		}
		if (rowCheck) {
			// Re-arms only when all four axes are within 0.5 of centre, whatever the player count.
			if (Mathf.Abs(Input.GetAxis("Horizontal")) < 0.5f && Mathf.Abs(Input.GetAxis("Horizontal2")) < 0.5f && Mathf.Abs(Input.GetAxis("Horizontal3")) < 0.5f && Mathf.Abs(Input.GetAxis("Horizontal4")) < 0.5f) {
				rowCheck = false;
				canRow = true;
			}
		}
	}
	
	/// <summary>
	/// Ignored after a win or loss; each stroke moves the small boat 0.5 units, so the ten winning
	/// strokes carry it 5 units.
	/// </summary>
	void SwitchSide() {
		if (active) {
			counter += 1;
			bigBoat.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/boat_large")[0];
			joystick.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/control_stick")[1];
			smallBoat.transform.position += new Vector3(.5f, 0, 0);
			Invoke("ActivateRow", .1f);
			if (counter == 10 && active) {
				active = false;
				gameObject.GetComponent<FadeOut>().StartFading();
				gameController.Win();
			}
		}
	}
	
	/// <summary>
	/// Called 0.1 s after each stroke to switch the required direction and start waiting for
	/// everyone to release.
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
