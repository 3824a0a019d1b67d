using UnityEngine;

public class rotations : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Not scaled by deltaTime, so the spin speed (18 degrees per frame) depends on frame rate.
		transform.Rotate( 0, 0, 18f);
	}
}
