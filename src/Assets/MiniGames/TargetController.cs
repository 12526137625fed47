using UnityEngine;

public class TargetController : MonoBehaviour {
	public int size;
	// Use this for initialization
	void Start () {
		// The int Random.Range excludes 4, so size is 1, 2 or 3.
		size = Random.Range(1, 4);
		transform.localScale = new Vector3(size, size, 1f);
		if (size == 1) {
			// The radius is scaled by localScale, so world radii come to 0.175, 0.4 and 0.9.
			GetComponent<CircleCollider2D>().radius = 0.175f;
		}
		else if (size == 2) {
			GetComponent<CircleCollider2D>().radius = 0.2f;
		}
		else if (size == 3) {
			GetComponent<CircleCollider2D>().radius = 0.3f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
