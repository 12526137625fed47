/*
 * Lets any of four controllers pick the player count on the main menu by pointing its arrow at a
 * button and pressing button 0. Each pad's press tests for a menu-button collider at its own
 * arrow, p1 to p4. The button's tag, Button1 to Button4, becomes GameConstants.NumPlayers, which
 * GameController later reads for colors, ghosts and game choice. Then the HowToPlay scene is
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

    //Arrows to see what is being chosen
    public GameObject p1, p2, p3, p4;

    //Unused
	void Start () {
	
	}
	
    //Checks to see the player's choice between 1-4 players
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            // Casts from the arrow's position with a zero direction and a 0.1 reach, so any hit is
            // a button collider at or right beside the arrow. The layer mask limits the cast to
            // the menu buttons.
            RaycastHit2D hit = Physics2D.Raycast(p1.transform.position, new Vector2(0, 0), 0.1f, GameConstants.mainMenuButtonsLayerMask);

            if (hit.collider != null)
            {
                Debug.Log("HI");
                // Each tag maps straight to a count; for example, Button3 gives NumPlayers 3. A
                // hit collider with any other tag does nothing.
                if (hit.collider.tag == "Button1")
                {
                    // NumPlayers has to be set before the scene change, because the static
                    // GameConstants is what carries the choice into the later scenes.
                    GameConstants.NumPlayers = 1;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button2")
                {
                    GameConstants.NumPlayers = 2;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button3")
                {
                    GameConstants.NumPlayers = 3;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button4")
                {
                    GameConstants.NumPlayers = 4;
                    Application.LoadLevel("HowToPlay");
                }
            }
        }

        // Same test for pad 2 with arrow p2. Any pad can choose the count, and within one frame
        // the pads are checked in order from 1 to 4.
        if (Input.GetKeyDown(KeyCode.Joystick2Button0))
        {
            RaycastHit2D hit = Physics2D.Raycast(p2.transform.position, new Vector2(0, 0), 0.1f, GameConstants.mainMenuButtonsLayerMask);

            if (hit.collider != null)
            {
                if (hit.collider.tag == "Button1")
                {
                    GameConstants.NumPlayers = 1;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button2")
                {
                    GameConstants.NumPlayers = 2;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button3")
                {
                    GameConstants.NumPlayers = 3;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button4")
                {
                    GameConstants.NumPlayers = 4;
                    Application.LoadLevel("HowToPlay");
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick3Button0))
        {
            // Pad 3 tests under arrow p3.
            RaycastHit2D hit = Physics2D.Raycast(p3.transform.position, new Vector2(0, 0), 0.1f, GameConstants.mainMenuButtonsLayerMask);

            if (hit.collider != null)
            {
                if (hit.collider.tag == "Button1")
                {
                    GameConstants.NumPlayers = 1;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button2")
                {
                    GameConstants.NumPlayers = 2;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button3")
                {
                    GameConstants.NumPlayers = 3;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button4")
                {
                    GameConstants.NumPlayers = 4;
                    Application.LoadLevel("HowToPlay");
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick4Button0))
        {
            // Pad 4 tests under arrow p4.
            RaycastHit2D hit = Physics2D.Raycast(p4.transform.position, new Vector2(0, 0), 0.1f, GameConstants.mainMenuButtonsLayerMask);

            if (hit.collider != null)
            {
                if (hit.collider.tag == "Button1")
                {
                    GameConstants.NumPlayers = 1;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button2")
                {
                    GameConstants.NumPlayers = 2;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button3")
                {
                    GameConstants.NumPlayers = 3;
                    Application.LoadLevel("HowToPlay");
                }
                else if (hit.collider.tag == "Button4")
                {
                    GameConstants.NumPlayers = 4;
                    Application.LoadLevel("HowToPlay");
                }
            }
        }
	}
}
