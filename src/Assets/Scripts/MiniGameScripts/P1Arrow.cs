/*
 * Moves an arrow from the "Horizontal" and "Vertical" input axes at 5 units per second, kept
 * inside x -7 to 7 and y -4.5 to 4.5.
 */
using UnityEngine;

public class P1Arrow : MonoBehaviour {

    //Speed of the arrow
    private float speed = 5f;

    //Unused
	void Start () {
	
	}
	
    //Moves arrow towards input vertically and horizontally
	void Update () {
        float inputX = Input.GetAxis("Horizontal");
        float inputY = Input.GetAxis("Vertical");
        // Snaps the arrow back inside the box first, in case it starts outside it.
        if (transform.position.x < -7f)
        {
            transform.position = new Vector3(-7f, transform.position.y, 0);
        }
        if (transform.position.x > 7f)
        {
            transform.position = new Vector3(7, transform.position.y, 0);
        }
        if (transform.position.y < -4.5)
        {
            transform.position = new Vector3(transform.position.x, -4.5f, 0f);
        }
        if (transform.position.y > 4.5)
        {
            transform.position = new Vector3(transform.position.x, 4.5f, 0f);
        }

        // Each axis steps only if it stays strictly inside the box. For example, at deltaTime 0.02
        // full input moves 0.1, so from x 6.95 the arrow cannot step to 7.05 and stops short of
        // the edge.
        if (transform.position.x + inputX * Time.deltaTime * speed > -7f && transform.position.x + inputX * Time.deltaTime * speed < 7f) {
            transform.position += new Vector3(inputX, 0, 0) * Time.deltaTime * speed;
        }
        if (transform.position.y + inputY * Time.deltaTime * speed > -4.5 && transform.position.y + inputY * Time.deltaTime * speed < 4.5)
        {
            transform.position += new Vector3(0, inputY, 0) * Time.deltaTime * speed;
        }
	}
}
