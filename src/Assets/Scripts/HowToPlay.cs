using UnityEngine;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour {

    //Determines if the button is ready to be pressed
    private bool canChange;
    
    //Load text and initialize variables
	void Start () {

        // Text is set in code, so the label's scene text is replaced on load.
        gameObject.GetComponent<Text>().text = "How To Play\n\n" +
            "Each round, players are assigned a certain color at the bottom of the screen. " +
            "Then, a mini-game appears and according to the color shown (or the one the ghost waves), " +
            "that player has to perform the task.\n\n\n";

        canChange = false;
        // For two seconds no press can leave this screen, including one carried over from the
        // menu.
        Invoke("CanChange", 2f);
    }
	
    //When the button is ready to be pressed, pressing a button will lead to game
    void Update () {
        if (canChange)
        {
            // Button 7 on any of the four joysticks starts the game.
            if (Input.GetKeyDown(KeyCode.Joystick1Button7) || Input.GetKeyDown(KeyCode.Joystick2Button7) || Input.GetKeyDown(KeyCode.Joystick3Button7) || Input.GetKeyDown(KeyCode.Joystick4Button7))
            {
                Application.LoadLevel("Game");
            }
        }
	
	}

    //Sets variable to be ready to press button
    void CanChange()
    {
        canChange = true;
    }
}
