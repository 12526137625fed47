/*
 * Scores or penalises one arrow object for one player. Each frame it reads that player's stick on
 * the axis for its direction, then checks the arrow's y position. A fresh press with y between
 * 2.25 and 2.75 scores 300 times the multiplier and spawns the excellent effect. A fresh press in
 * the rest of the 2.1 to 2.9 band scores 100 times the multiplier and spawns the good effect.
 * Either hit raises the multiplier and destroys the arrow. If y goes past 6 while the parent
 * minigame is active, the player loses health, the multiplier resets to 1 and a bubble is spawned.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The members gameController, points, multiplier, active, LoseHealth and SpawnBubble are not
/// declared here, so they come from the MiniGame4 base.
/// </summary>
public class ArrowController : MiniGame4
{

    /// <summary>
    /// Player number 1 to 4. It picks the axis suffix, which is empty for player 1 and the digit
    /// otherwise, and it is passed to SpawnBubble on a miss.
    /// </summary>
    public int player;
    /// <summary>
    /// Direction 0 is Horizontal below -0.5, 1 is Vertical below -0.5, 2 is Vertical above 0.5 and
    /// 3 is Horizontal above 0.5. Both held and every scoring branch below use this mapping.
    /// </summary>
    public int direction;

    /// <summary>
    /// Holds the most recently spawned rating effect, only so it can be reparented right after
    /// Instantiate.
    /// </summary>
    GameObject clone;
    /// <summary>
    /// The rating-effect prefabs are loaded once in Start, and a hit clones one of them at the
    /// arrow's position.
    /// </summary>
    Object excellent;
    Object good;
    //Whether the stick was in this arrow's direction on the last frame: only a new press scores
    bool held;

    /// <summary>
    /// Overrides the base Start without calling it, so only the controller lookup and the two
    /// prefab loads happen here.
    /// </summary>
    protected override void Start()
    {
        // FindGameObjectWithTag returns null when no object carries the tag, and the GetComponent
        // call would then throw at startup.
        gameController = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameController>();
        excellent = Resources.Load("Prefabs/Excellent");
        good = Resources.Load("Prefabs/Good");
    }

    void Update()
    {
        // The axis name is built from direction and player. For example, player 3 with direction 2
        // reads "Vertical3", and player 1 with direction 0 reads "Horizontal".
        float axis = Input.GetAxis((direction == 0 || direction == 3 ? "Horizontal" : "Vertical") + (player == 1 ? "" : player.ToString()));
        // Last frame's value is saved before held is overwritten, so wasHeld being true means the
        // stick was already pushed this way on the previous frame.
        bool wasHeld = held;
        // Directions 0 and 1 count as held below -0.5, and directions 2 and 3 above 0.5. Any value
        // between those thresholds releases the hold, so the next push is a fresh press again.
        held = direction < 2 ? axis < -.5f : axis > .5f;
        // This is the miss case, where y has passed 6 without a hit. The parent's active flag must
        // be set for the miss to cost anything.
        if (transform.position.y > 6 && transform.parent.GetComponent<MiniGame4>().active)
        {
            LoseHealth();
            // A miss breaks the streak and resets the multiplier; every hit raises it in
            // AddAndDestroy.
            multiplier = 1;
            SpawnBubble(player);
            // Destroy takes effect at the end of the frame, so the hit checks below still run this
            // frame. A y above 6 lies outside both windows, so it cannot also score.
            Destroy(this.gameObject);
        }
        // This is the excellent window, 0.5 units wide around y 2.5. Because of the wasHeld guard,
        // the stick must cross into the direction during the window; holding it from before does
        // nothing. Inside the branches the axis is read again by name for each player, and that
        // name matches the one used for held.
        if (!wasHeld && transform.position.y > 2.25 && transform.position.y < 2.75)
        {
            // Each player test below compares against the player field, so only the branch for
            // this arrow's own player can match.
            if(direction == 0)
            {
                if(player == 1 && Input.GetAxis("Horizontal") < -.5f)
                {
                    // Excellent is worth 300 per multiplier step. With multiplier 3 this adds 900,
                    // and AddAndDestroy then makes the multiplier 4.
                    points += 300 * multiplier;
                    // The effect is offset at random by up to 0.1 units in x and y, so effects
                    // spawned at the same spot do not overlap exactly.
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f,.1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    // It is parented to the arrow's parent rather than the arrow, because
                    // destroying the arrow in the next call would also destroy its children.
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Horizontal2") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Horizontal3") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Horizontal4") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 1)
            {
                if (player == 1 && Input.GetAxis("Vertical") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Vertical2") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Vertical3") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Vertical4") < -.5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 2)
            {
                if (player == 1 && Input.GetAxis("Vertical") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Vertical2") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Vertical3") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Vertical4") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 3)
            {
                if (player == 1 && Input.GetAxis("Horizontal") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Horizontal2") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Horizontal3") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Horizontal4") > .5f)
                {
                    points += 300 * multiplier;
                    clone = Instantiate(excellent, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
        }
        else if (!wasHeld && transform.position.y > 2.1 && transform.position.y < 2.9)
        {
            // These direction branches mirror the excellent block; only the points (100 per
            // multiplier step) and the spawned prefab differ.
            if (direction == 0)
            {
                if (player == 1 && Input.GetAxis("Horizontal") < -.5f)
                {
                    // With multiplier 2 a good hit adds 200, and the multiplier then becomes 3.
                    points += 100 * multiplier;
                    // Uses the good prefab with the same random offset and reparenting as an
                    // excellent hit.
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Horizontal2") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Horizontal3") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Horizontal4") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 1)
            {
                if (player == 1 && Input.GetAxis("Vertical") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Vertical2") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Vertical3") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Vertical4") < -.5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 2)
            {
                // As in the excellent block, direction 2 checks the axis above 0.5, not below.
                if (player == 1 && Input.GetAxis("Vertical") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Vertical2") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Vertical3") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Vertical4") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
            else if (direction == 3)
            {
                // Direction 3 uses positive Horizontal; player 4 reads "Horizontal4".
                if (player == 1 && Input.GetAxis("Horizontal") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 2 && Input.GetAxis("Horizontal2") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 3 && Input.GetAxis("Horizontal3") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
                else if (player == 4 && Input.GetAxis("Horizontal4") > .5f)
                {
                    points += 100 * multiplier;
                    clone = Instantiate(good, transform.position + new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), 0), Quaternion.identity) as GameObject;
                    clone.transform.parent = this.transform.parent;
                    AddAndDestroy();
                }
            }
        }
    }

    /// <summary>
    /// Called only after a scoring hit. It raises the multiplier by one, the counterpart of the
    /// reset to 1 on a miss, and removes the arrow at the end of the frame.
    /// </summary>
    void AddAndDestroy()
    {
        multiplier++;
        Destroy(this.gameObject);
    }
}
