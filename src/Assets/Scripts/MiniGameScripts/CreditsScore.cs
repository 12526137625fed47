using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Credits scene shows the round reached and runs fireworks until the player returns to the
/// menu.
/// </summary>
public class CreditsScore : MonoBehaviour {

    //Fireworks
    private Object fireworks;

    //Determines if the button is ready to be pressed
    private bool canChange;

    //Edits the text on the screen
	void Start () {
        // finalRound is set by GameController.GameOver just before this scene loads.
        gameObject.GetComponent<Text>().text = "Congratulations! You reached level " + GameConstants.finalRound.ToString();
        fireworks = Resources.Load("Prefabs/Fireworks");
        // Nothing cancels this here; fireworks keep spawning every 0.1s while the scene is open.
        InvokeRepeating("SpawnFireworks", 0.1f, 0.1f);
        // Input is ignored for the first two seconds.
        Invoke("CanChange", 2f);
	}
	
    //Allows player to return to main menu when ready
	void Update () {
        if (canChange)
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7) || Input.GetKeyDown(KeyCode.Joystick3Button7) || Input.GetKeyDown(KeyCode.Joystick4Button7))
            {
                Application.LoadLevel("MainMenu");
            }
        }
	}

    //Spawns fireworks randomly 
    void SpawnFireworks()
    {
        Instantiate(fireworks, new Vector3(Random.Range(-7f, 7f), Random.Range(-4f, 4f), 0), Quaternion.identity);
    }

    //Makes true
    void CanChange()
    {
        canChange = true;
    }
}
