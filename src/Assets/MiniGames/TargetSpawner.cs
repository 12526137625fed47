using UnityEngine;

public class TargetSpawner : MonoBehaviour {
	int numTargets = 10;
	int spawningTarget;
	Object target;
	GameObject clone;
	
	// Use this for initialization
	void Start () {
		target = Resources.Load("Prefabs/Target");
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns one target per frame until 10 exist, each parented under this object.
		if (spawningTarget < numTargets) {
			clone = Instantiate(target, new Vector3(Random.Range(-5.5f, 5.5f), Random.Range(-2.5f, 2.5f), 0f), Quaternion.identity) as GameObject;
			clone.transform.parent = transform;
			spawningTarget++;
		}
	}
}
