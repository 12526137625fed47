/*
 * Once StartFading is called, darkens the sprite each frame by the frame time, starting from its
 * current red value, and destroys the object when that value reaches zero.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

    bool fading = false;
    public float time = 1;

    void Start()
    {

    }

    void Update()
    {
        if (fading)
        {
            float x = gameObject.GetComponent<SpriteRenderer>().color.r - Time.deltaTime;
            if (x <= 0)
            {
                x = 0;
                fading = false;
                Destroy(this.gameObject);
            }
            gameObject.GetComponent<SpriteRenderer>().color = new Color(x, x, x);
        }
    }

        public void StartFading()
    {
        fading = true;
    }
}
