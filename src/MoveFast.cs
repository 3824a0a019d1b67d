using UnityEngine;

public class MoveFast : MonoBehaviour {
	public Transform Target;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves at most 35 units per second and never overshoots Target.
		transform.position = Vector3.MoveTowards (transform.position, Target.position, 35* Time.deltaTime);
		transform.LookAt(Target);
	}
}
