/*
 * Runs a noise mini-game: each frame the microphone loudness from the camera's VolumeController is
 * compared with a threshold, and each loud reading adds to a counter that advances the wake-up
 * sprite and wins at 50, while a countdown timer that runs out first ends in a loss.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame6 : ButtonPresses {
	public GameObject wakeUp;
	private bool active = true;
	private float timer;
	private int counter;
	private VolumeController mic;
	private bool canRead;
	private float threshold = 10f;

	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What we do: EVERYONE MAKE SOME NOISE TO WAKE HIM UP!!";
		mic = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<VolumeController> ();
		canRead = true;
		// Time shrinks with round and difficulty; for example round 5 at difficulty 2 gives 15 -
		// 0.1 * 5 * 2 = 14 seconds.
		timer = 15f - 0.1f * gameController.round * GameConstants.difficulty;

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

		// Counting locks for 0.1 s after each hit, so steady noise adds about ten per second and
		// reaching 50 needs roughly five seconds of it.
		if (canRead && mic.loudness > threshold) {
			counter += 1;
			canRead = false;
			Invoke("ActivateRead", 0.1f);
			Debug.Log (counter);
		}

		if (counter == 15) {
			wakeUp.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/wake_up_animation")[1];
		}
		if (counter == 30) {
			wakeUp.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/wake_up_animation")[2];
		}
		if (counter == 40) {
			wakeUp.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/wake_up_animation")[3];
		}
		if (counter == 45) {
			wakeUp.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/wake_up_animation")[4];
		}
		if (counter == 50 && active) {
			active = false;
			gameObject.GetComponent<FadeOut>().StartFading();
			gameController.Win();
		}
	}

	void ActivateRead() {
		canRead = true;
	}
}
