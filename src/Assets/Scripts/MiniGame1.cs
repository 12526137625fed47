/*
 * Runs a button-mashing round. The chosen player's A presses flip the pump sprite and add to
 * timePressed, and Update counts the timer down and swaps balloon frames at 15, 30 and 40 presses.
 * Reaching 50 presses calls Win and running out of time calls Lose, with active letting only the
 * first outcome through. A presses from other controllers cost health instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class MiniGame1 : ButtonPresses {
	float timer;
	float multiplier = .25f;

	public int timePressed;
	
	public GameObject pump;
	public GameObject balloon;
	private int state;

	bool active = true;
	
	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What you do: Spam A!!";
		// The timer shrinks each round: with round 4 and difficulty 2 it is 15 - 0.25*4*2 = 13
		// seconds plus StartTime.
		timer = 15 - multiplier*gameController.round*GameConstants.difficulty+GameConstants.StartTime;

	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
		if (active) {
			timer -= Time.deltaTime;
			
			if (timer <= 0) {
				timer = 0;
			}
			timerText.text = "Timer: " + timer.ToString ();
		}


		// The timeout check runs before the win check, so if both hold in one frame the round is
		// lost and the cleared active flag blocks Win.
		if (timer <= 0 && active) {
			GameConstants.GameOver = true;
			active = false;
			timer = 0;
			gameObject.GetComponent <FadeOut>().StartFading();
			gameController.Lose();
		}

		// These frame swaps are reassigned every frame while the count stays at that value, not
		// only once.
		if (timePressed == 15) {
			balloon.GetComponent<SpriteRenderer>().sprite=  Resources.LoadAll<Sprite>("Sprites/balloon_pop")[1];
		}

		if (timePressed == 30) {
			balloon.GetComponent<SpriteRenderer>().sprite=  Resources.LoadAll<Sprite>("Sprites/balloon_pop")[2];
		}

		if (timePressed == 40) {
			balloon.GetComponent<SpriteRenderer>().sprite=  Resources.LoadAll<Sprite>("Sprites/balloon_pop")[3];
		}

		if (timePressed == 50 && active) {
			balloon.GetComponent<SpriteRenderer>().sprite=  Resources.LoadAll<Sprite>("Sprites/balloon_pop")[4];
			active = false;
			gameObject.GetComponent <FadeOut>().StartFading();
			gameController.Win();

		}
	}

	/// <summary>
	/// Only the controller whose number matches gameController.player counts; any other
	/// controller's A press costs health and spawns a bubble for that controller.
	/// </summary>
	protected override void P1A() {
		if (Input.GetKeyDown (KeyCode.Joystick1Button0)) {
			if(gameController.player != 1) {
				LoseHealth();
				SpawnBubble(1);
			}else {
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P2A() {
		if (Input.GetKeyDown (KeyCode.Joystick2Button0)) {
			if(gameController.player != 2) {
				LoseHealth();
				SpawnBubble(2);
			}else {
				ChangePump();
				timePressed++;
			}
		}
	}

	protected override void P3A() {
		if (Input.GetKeyDown (KeyCode.Joystick3Button0)) {
			if(gameController.player != 3) {
				LoseHealth ();
				SpawnBubble(3);
			}else {
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P4A() {
		if (Input.GetKeyDown (KeyCode.Joystick4Button0)) {
			if(gameController.player != 4) {
				LoseHealth ();
				SpawnBubble(4);
			}else {
				ChangePump();
				timePressed++;
			}
		}
	}

	/// <summary>
	/// Flips state between 0 and 1, so each counted press alternates the pump between frames 1 and
	/// 0 of the balloon_pump sheet.
	/// </summary>
	private void ChangePump() {
		if (state == 0) {
			state = 1;
			pump.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/balloon_pump")[1];
		}else if (state == 1) {
			state = 0;
			pump.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/balloon_pump")[0];
		}
	}
};
