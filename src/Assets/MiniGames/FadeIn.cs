/*
 * Fades a sprite in from black. Start sets it to black, then Update adds the frame time to every
 * channel until the sprite is white, which takes about one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour {

    public float time = 1;
    bool fading = true;

    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
    }
    void Update()
    {
        if (fading)
        {
            float x = gameObject.GetComponent<SpriteRenderer>().color.r + Time.deltaTime;
            if (x >= 1)
            {
                x = 1;
                fading = false;
            }
            gameObject.GetComponent<SpriteRenderer>().color = new Color(x,x,x);
        }
    }

}
