/*
 * Runs a shooting round. This object is a cursor that only the chosen player's stick moves,
 * clamped to an 11 by 5 unit area, and that player's A button checks what lies under it. A hit on
 * a Target-tagged object adds points based on its size and destroys it. A shot with nothing under
 * the cursor costs health, and an A press from another controller costs health and spawns a
 * bubble. Update counts the timer down, calls Lose at zero and calls Win once point reaches 10,
 * fading the parent object in both cases.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame3 : ButtonPresses {
	float timer;
	/// <summary>
	/// Cursor speed in world units per second at full stick deflection.
	/// </summary>
	float cursorSpeed = 3;
	/// <summary>
	/// Score from target hits; the round is won at 10 or more.
	/// </summary>
	int point;
	bool active = true;
	// Use this for initialization
	protected override void Start () {
		base.Start ();
		whatToDo.text = "What you do: Shoot the targets with A";
		// The timer shrinks each round: with round 5 and difficulty 2 it is 10 - 0.16*5*2 = 8.4
		// seconds plus StartTime.
		timer = 10 - .16f*gameController.round*GameConstants.difficulty+GameConstants.StartTime;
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
			// The FadeOut component is taken from the parent object, not from this cursor object.
			gameObject.transform.parent.gameObject.GetComponent <FadeOut>().StartFading();
			gameController.Lose();
		}
		
		if (point >= 10 && active) {
			active = false;
			gameObject.transform.parent.gameObject.GetComponent <FadeOut>().StartFading();
			gameController.Win();
		}
		// Each of the four branches below reads the axis pair for one player number; when player
		// is none of 1 to 4, the cursor does not move.
		float x,y;
		if(gameController.player == 1) {
			 x = transform.position.x+Input.GetAxis("Horizontal")*Time.deltaTime*cursorSpeed;
			 y = transform.position.y+Input.GetAxis("Vertical")*Time.deltaTime*cursorSpeed;
			// Clamps the cursor to x in [-5.5, 5.5] and y in [-2.5, 2.5]; for example, an x of 5.6
			// after a push is pulled back to 5.5.
			if(x > 5.5f) {
				x  = 5.5f;
			}else if(x < -5.5f) {
				x = -5.5f;
			}
			if(y > 2.5) {
				y = 2.5f;
			}else if(y < -2.5f) {
				y = -2.5f;
			}
			
			transform.position = new Vector3(x,y,0);
		}
		if(gameController.player == 2) {
			float x2 = transform.position.x+Input.GetAxis ("Horizontal2")*Time.deltaTime*cursorSpeed;
			float y2 = transform.position.y+Input.GetAxis("Vertical2")*Time.deltaTime*cursorSpeed;
			
			if(x2 > 5.5f) {
				x2  = 5.5f;
			}else if(x2 < -5.5f) {
				x2 = -5.5f;
			}
			if(y2 > 2.5) {
				y2 = 2.5f;
			}else if(y2 < -2.5f) {
				y2 = -2.5f;
			}
			
			transform.position = new Vector3(x2,y2,0);
		}
		
		if(gameController.player == 3) {
			float x3 = transform.position.x+Input.GetAxis("Horizontal3")*Time.deltaTime*cursorSpeed;
			float y3 = transform.position.y+Input.GetAxis("Vertical3")*Time.deltaTime*cursorSpeed;
			
			if(x3 > 5.5f) {
				x3  = 5.5f;
			}else if(x3 < -5.5f) {
				x3 = -5.5f;
			}
			if(y3 > 2.5) {
				y3 = 2.5f;
			}else if(y3 < -2.5f) {
				y3 = -2.5f;
			}
			
			transform.position = new Vector3(x3,y3,0);
		}
		
		if(gameController.player == 4) {
			float x4 = transform.position.x+Input.GetAxis("Horizontal4")*Time.deltaTime*cursorSpeed;
			float y4 = transform.position.y+Input.GetAxis("Vertical4")*Time.deltaTime*cursorSpeed;

        if (x4 > 5.5f)
        {
            x4 = 5.5f;
        }
        else if (x4 < -5.5f)
        {
            x4 = -5.5f;
        }
        if (y4 > 2.5)
        {
            y4 = 2.5f;
        }
        else if (y4 < -2.5f)
        {
            y4 = -2.5f;
        }

          transform.position = new Vector3(x4, y4, 0);
      }
  }
  protected override void P1A()
  {
      if (Input.GetKeyDown(KeyCode.Joystick1Button0))
      {
          if (gameController.player == 1)
          {
              // A zero direction with a 0.1 distance makes this a check of what sits at the cursor
              // point on the target layer mask.
              RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0.0F,0.0F), 0.1f, GameConstants.targetLayerMask);
              if (hit.collider != null)
              {
                  // A collider on the mask that is not tagged Target neither scores nor costs
                  // health.
                  if (hit.collider.tag == "Target")
                  {
                      // Smaller sizes are worth more: size 1 gives 3 points and size 3 gives 1, so
                      // four size-1 hits (12) pass the 10-point goal.
                      point += 4 - hit.collider.gameObject.GetComponent<TargetController>().size;
                      Destroy(hit.collider.gameObject);
                  }
              }
              else
              {
                  // A shot with nothing under the cursor costs health but spawns no bubble.
                  LoseHealth();
              }
          }
          else
          {
              // An A press from a controller that is not in control costs health and spawns a
              // bubble for controller 1.
              LoseHealth();
              SpawnBubble(1);
          }
      }
  }

/// <summary>
/// This works the same as P1A, but for controller 2 and player number 2.
/// </summary>
protected override void P2A()
{
    if (Input.GetKeyDown(KeyCode.Joystick2Button0))
    {
        if (gameController.player == 2)
        {
              RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0.0F, 0.0F), 0.1f, GameConstants.targetLayerMask);
              if (hit.collider != null)
              {
                  if (hit.collider.tag == "Target")
                  {
                      point += 4 - hit.collider.gameObject.GetComponent<TargetController>().size;
                      Destroy(hit.collider.gameObject);
                  }
              }
              else
              {
                  LoseHealth();
              }
          }
        else
        {
            LoseHealth();
            SpawnBubble(2);
        }
    }
}

protected override void P3A()
{
    if (Input.GetKeyDown(KeyCode.Joystick3Button0))
    {
        if (gameController.player == 3)
        {
              RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0.0F, 0.0F), 0.1f, GameConstants.targetLayerMask);
              if (hit.collider != null)
              {
                  if (hit.collider.tag == "Target")
                  {
                      point += 4 - hit.collider.gameObject.GetComponent<TargetController>().size;
                      Destroy(hit.collider.gameObject);
                  }
              }
              else
              {
                  LoseHealth();
              }
          }
          else
          {
              LoseHealth();
              SpawnBubble(3);
          }

    }
}

protected override void P4A()
{
    if (Input.GetKeyDown(KeyCode.Joystick4Button0))
    {
        if (gameController.player == 4)
        {
              RaycastHit2D hit = Physics2D.Raycast(transform.position, new Vector2(0.0F, 0.0F), 0.1f, GameConstants.targetLayerMask);
              if (hit.collider != null)
              {
                  if (hit.collider.tag == "Target")
                  {
                      point += 4 - hit.collider.gameObject.GetComponent<TargetController>().size;
                      Destroy(hit.collider.gameObject);
                  }
              }
              else
              {
                  LoseHealth();
              }
          }
          else
          {
              LoseHealth();
              SpawnBubble(4);
          }
      }
  }
}
