using UnityEngine;

public class FireworksController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each channel is at least 0.6, so every firework gets a light random tint.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0.6f, 1f), Random.Range(0.6f, 1f), Random.Range(0.6f, 1f));
	}
	
	// Update is called once per frame
	void Update () {       
	}
}
