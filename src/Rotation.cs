using UnityEngine;

/// <summary>
/// The vehicle's steering: turns it about y by the Horizontal axis.
/// </summary>
public class Rotation : MonoBehaviour {
	
	public float turnSpeed = 90;
	
	void Update () {
		transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
	}
}
