/*
 * Parks a car when it enters a trigger whose tag matches the parking object's. It freezes physics,
 * copies the trigger's rotation, turns off the driving components, tells SwitchCamera on the main
 * camera to switch vehicle and hides the trigger. Before that, Update keeps target turned toward
 * the parking spot; after it, Update eases the car toward the spot each frame.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour {
	
	public GameObject parking;
	public int nextCar;
	public Transform target;
	bool parkTrue = false;
	bool targetDestroyed;
	bool  isTriggered = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(parkTrue == false)
		{
			target.LookAt(parking.transform);
		}
		if(parkTrue== true)
		{
			rigidbody.position = Vector3.Lerp(rigidbody.position, parking.transform.position, 2* Time.deltaTime);
			// targetDestroyed makes the target get destroyed on the first parked frame only.
			if(targetDestroyed== false)
			{
				Destroy(target.gameObject);				
				targetDestroyed = true;				
			}
		}
				
	}
	void OnTriggerEnter(Collider col)
	{
		
		if(col.collider != null)
		{
		if(col.collider.tag == parking.tag)
		{
				// isTriggered stops a second entry from running the parking switch again.
				if(isTriggered == false)
				{
					isTriggered = true;
					rigidbody.isKinematic = true;
					parkTrue = true;
					rigidbody.rotation = col.transform.rotation;
					GetComponent<CarController>().enabled= false;
					GetComponent<Rotation>().enabled = false;
					GameObject.FindWithTag("MainCamera").GetComponent<SwitchCamera>().SwitchVehicle();
					col.collider.gameObject.SetActive(false);
				}
		}
		}
		
		
	}
}
