using UnityEngine;

/// <summary>
/// Removes its GameObject timer seconds after Start.
/// </summary>
public class Destroy : MonoBehaviour {

    public float timer;


	// Use this for initialization
	void Start () {
        // Invoke finds the method by name, so renaming DestroyObject stops the removal without a
        // compile error.
        Invoke("DestroyObject", timer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void DestroyObject()
    {
        Destroy(this.gameObject);
    }
}
