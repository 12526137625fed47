/*
 * Runs a pumping round where the chosen player must alternate the L and R shoulder buttons. Each
 * accepted press flips the pump sprite and adds to timePressed, and the alternating field records
 * the side pressed last so that pressing the same side again is ignored. Update counts the timer
 * down, redraws the L/R prompts from alternating, swaps balloon frames at 15, 30 and 40 presses,
 * and calls Win at 50 or Lose when time runs out, with active letting only the first outcome
 * through.
 */
using UnityEngine;
using UnityEngine.UI;


public class MiniGame2 : ButtonPresses {
	float timer;
	float multiplier =.25f;

	public int timePressed;
	/// <summary>
	/// Holds the side of the last accepted press, 1 after L and 2 after R; a value of 0 lets either
	/// side through.
	/// </summary>
	int alternating;
	int state;

	public GameObject pump;
	public GameObject balloon;
	public GameObject buttonL;
	public GameObject buttonR;

	bool active = true;

	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What you do: Alternate between L and R";
		// With round 4 and difficulty 2 this is 15 - 0.25*4*2 = 13 seconds plus StartTime.
		timer =15 - multiplier*gameController.round*GameConstants.difficulty+GameConstants.StartTime;
		// Random.Range with int bounds excludes the maximum, so the round starts at 1 or 2 and one
		// side already counts as pressed.
		alternating = Random.Range (1,3);
		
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
		
		
		if (timer <= 0 && active) {
			GameConstants.GameOver = true;
			active = false;
			timer = 0;
			gameObject.GetComponent <FadeOut>().StartFading();
			gameController.Lose();
		}
		
		// Picks the prompt frames from the L_R_buttons sheet for the current value of alternating;
		// they are reassigned every frame.
		if (alternating == 1) {
			buttonR.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/L_R_buttons")[3];
			buttonL.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/L_R_buttons")[0];
		}else if (alternating == 2) {
			buttonL.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/L_R_buttons")[1];
			buttonR.GetComponent<SpriteRenderer>().sprite= Resources.LoadAll<Sprite>("Sprites/L_R_buttons")[2];
		}
		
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
	/// A player number of 0 lets every controller count; otherwise any controller other than the
	/// chosen player loses health and spawns a bubble. L is accepted only if the last accepted
	/// press was not L: starting at 1, L does nothing until an R press sets alternating to 2.
	/// </summary>
	protected override void P1L() {
		if (Input.GetKeyDown (KeyCode.Joystick1Button4)) {
			if(gameController.player != 1 && gameController.player != 0 ) {
				LoseHealth();
				SpawnBubble(1);
			}else if(alternating == 0 || alternating == 2) {
				alternating = 1;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	/// <summary>
	/// This mirrors P1L: R is accepted only when the last accepted press was not R.
	/// </summary>
	protected override void P1R() {
		if (Input.GetKeyDown (KeyCode.Joystick1Button5)) {
			if(gameController.player != 1 && gameController.player != 0 ) {
				LoseHealth();
				SpawnBubble(1);
			}else if(alternating == 0 || alternating == 1) {
				alternating = 2;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P2L() {
		if (Input.GetKeyDown (KeyCode.Joystick2Button4)) {
			if(gameController.player != 2 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(2);
			}else if(alternating == 0 || alternating == 2) {
				alternating = 1;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P2R() {
		if (Input.GetKeyDown (KeyCode.Joystick2Button5)) {
			if(gameController.player != 2 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(2);
			}else if(alternating == 0 || alternating == 1) {
				alternating = 2;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P3L() {
		if (Input.GetKeyDown (KeyCode.Joystick3Button4)) {
			if(gameController.player != 3 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(3);
			}else if(alternating == 0 || alternating == 2) {
				alternating = 1;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P3R() {
		if (Input.GetKeyDown (KeyCode.Joystick3Button5)) {
			if(gameController.player != 3 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(3);
			}else if(alternating == 0 || alternating == 1) {
				alternating = 2;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P4L() {
		if (Input.GetKeyDown (KeyCode.Joystick4Button4)) {
			if(gameController.player != 4 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(4);
			}else if(alternating == 0 || alternating == 2) {
				alternating = 1;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	protected override void P4R() {
		if (Input.GetKeyDown (KeyCode.Joystick4Button5)) {
			if(gameController.player != 4 && gameController.player != 0) {
				LoseHealth();
				SpawnBubble(4);
			}else if(alternating == 0 || alternating == 1) {
				alternating = 2;
				ChangePump();
				timePressed++;
			}
		}
	}
	
	/// <summary>
	/// Toggles state between 0 and 1, so consecutive accepted presses alternate the pump between
	/// frames 1 and 0.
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
