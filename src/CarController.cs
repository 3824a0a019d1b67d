using UnityEngine;

/// <summary>
/// The vehicle's drive: moves it along its forward by the Vertical axis, unless paused or its body
/// is kinematic.
/// </summary>
public class CarController : MonoBehaviour {
	
	public float speed = 20;
	bool paused;
	
	void Update () {
		if(!paused && !rigidbody.isKinematic)
		{
			transform.position = transform.position + transform.forward * (Input.GetAxis("Vertical") * speed * Time.deltaTime);
		}
	}
	
	public void Pause(bool pause)
	{
		paused = pause;
	}
}
