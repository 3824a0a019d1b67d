/*
 * Handles a player car's collisions and parking triggers. Collisions with anything not tagged
 * ground raise a static counter, and every hit after the third opens the game-over dialog. Two
 * named trigger zones snap the car into place and freeze it. A three-second coroutine then either
 * hands control to the next car or shows the success dialog.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour
{
	private RaycastHit hit;
		
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject greenparking;
	public GameObject greenparkingRef;
	public GameObject Barrier;
	private bool parked;
	private Camera cam;
	public GameObject[] jalnotraLife;
	private AudioClip crash;
	private int life = 150;
	public int lifeCount;
	
	private bool isCollided;
	
	/// <summary>
	/// Static, so the collision count is shared by every instance; Start clears it when a level
	/// loads.
	/// </summary>
	static int count =0;
	
	void Start () {
			cam = GameObject.FindWithTag("MainCamera").camera;
			crash = (AudioClip)Resources.Load("collides");
			count = 0;
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Freezes the car at once, then after t seconds asks the main camera to switch target and
	/// vehicle. It is started by name, so renaming it breaks the StartCoroutine call.
	/// </summary>
	private IEnumerator Delay (float t) {
			GetComponent<CarController>().Pause(true);
			GetComponent<Rotation>().enabled = false;
			yield return new WaitForSeconds(t);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
	}
	/// <summary>
	/// Works like Delay but sets TimeController's pause flag before waiting, and ends on the
	/// success dialog instead of a car change.
	/// </summary>
	private IEnumerator Delaygreen (float t) {
			GetComponent<CarController>().Pause(true);
			GetComponent<Rotation>().enabled = false;
			TimeController.isGamePaused=true;
			yield return new WaitForSeconds(t);
			cam.GetComponent<GameDialogs>().Dia_Success();
			GetComponent<CarController>().Pause(true);
			GetComponent<Rotation>().enabled = false;
	}
	private void OnCollisionEnter (Collision col) {
		Debug.Log("SomePlace");
		    
			// Ground contact is ignored and any other hit counts. Example: the fourth non-ground
			// hit makes count 4, which exceeds 3 and opens the game-over dialog, and every later
			// hit opens it again.
			if(col.collider.tag!="ground")
			{
		       count++;
				if(count>3)
				{
				    cam.GetComponent<GameDialogs>().Dia_GameOver();
					Debug.Log("Number of Collisions: "+count);
					return;
				}
			}
	}
		void OnCollisionExit(Collision col)
		 {
		     if(col.collider.tag!="ground")
			 {
		         isCollided = false;
			}
			
		   }
		
private void OnTriggerEnter (Collider col) {
		Debug.Log(col.collider.name);
		if (col.collider.name == "Parking2") {
			// parked makes this zone act once. Parking3 below has no such guard and repeats on
			// every entry.
			if(!parked) {
				rigidbody.isKinematic = true;
				// Only x and z come from the reference, so the car keeps its own height.
				transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
				transform.rotation = parkingRef.transform.rotation;
				parked = true;
				parking.SetActive(true);
				greenparking.SetActive(true);
				if(Application.loadedLevel==5 || Application.loadedLevel==8 || Application.loadedLevel==12)
				{
					Barrier.SetActive(false);
				}
				StartCoroutine("Delay", 3);
			}
		}
		if (col.collider.name == "Parking3") {
			rigidbody.isKinematic = true;
				transform.position = new Vector3(greenparkingRef.transform.position.x, transform.position.y, greenparkingRef.transform.position.z);
				transform.rotation = greenparkingRef.transform.rotation;
				parked = true;
				greenparking.SetActive(true);
				StartCoroutine("Delaygreen",3);
		}
	}
}
