using UnityEngine;

/// <summary>
/// On the Main Camera: follows the current vehicle of targets at the offset it started with.
/// </summary>
public class SwitchCamera : MonoBehaviour {
	
	public Transform[] targets;
	int current;
	Vector3 offset;
	
	void Start () {
		offset = transform.position - targets[0].position;
	}
	
	void Update () {
		transform.position = targets[current].position + offset;
	}
	
	public void ChangeTarget()
	{
		current++;
	}
	
	public void SwitchTarget1()
	{
		current = 1;
	}
	
	public void SwitchVehicle()
	{
		ChangeTarget();
		GetComponent<VehicleController>().ChangeCar();
	}
}
