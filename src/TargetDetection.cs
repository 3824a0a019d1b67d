/*
 * Runs a tractor's potato loading loop from trigger entries. Entering a parking trigger snaps the
 * vehicle onto that marker, freezes its physics, hides the driving controls and guide arrow, and
 * starts a timed coroutine that plays an animation and moves one load between piles. Each
 * coroutine then restores driving and re-enables the next marker and arrow guide, so stops
 * alternate in a loop. Four counters track progress, and a final count hands control to another
 * tractor or shows the success dialog.
 */
using UnityEngine;
using System.Collections;

public class targetDetection : MonoBehaviour 
{
	public GameObject parking1;
	public GameObject potatoes;
	public GameObject brake;
	public GameObject race;
	public GameObject gear;
	public GameObject parking2;
	public GameObject arrow;
	public GameObject arrow1;
	public GameObject tractor1;
	public GameObject tractor2;
	public GameObject tractorBaby;
	public GameObject myself;
	public GameObject parking3;
	public GameObject parking4;
	public GameObject potatoes1;
	public GameObject parking5;
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	
	public GameObject tractP1;
	public GameObject tractP2;
	public GameObject tractP3;
	public GameObject tractP4;
	public GameObject tractP5;
	public GameObject tractP6;
	public GameObject tractP7;
	public GameObject tractP8;
	public GameObject tractP9;
	public GameObject tractP11;
	public GameObject tractP12;
	public GameObject tractP13;
	public GameObject tractP14;
	public GameObject tractP15;
	public GameObject tractP16;
	public GameObject dust;
	
	/// <summary>
	/// Each counter counts runs of one coroutine, starting at 0; its value picks which pile or load
	/// object to toggle, and values past the handled range toggle nothing.
	/// </summary>
	int count;
	int load;
	int unload1;
	int unload2;
	
	void Start () 
	{
		count = 0;
		load = 0;
		unload1 = 0;
		unload2 = 0;
	} 

	void Update () 
	{
	
	}
		
	/// <summary>
	/// The checks are separate ifs on exact names and tags, so one collider can match a name check
	/// and a tag check together; any non-Farm tag hides the dust.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		Debug.Log(col.collider.name);
		if(col.collider.name == "Parking1")
		{
			// Keeps the vehicle's own height but takes the marker's x, z and rotation; kinematic
			// mode holds it still until the coroutine clears it.
			transform.position = new Vector3(parking1.transform.position.x, transform.position.y, parking1.transform.position.z);
			transform.rotation = parking1.transform.rotation;
			rigidbody.isKinematic = true;
			arrow.GetComponent<TargetPod>().enabled = false;
			parking1.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.SetActive(false);
			StartCoroutine("pickPotatoes"); 
		}

		if(col.collider.name == "Parking2")
		{
			transform.position = new Vector3(parking2.transform.position.x, transform.position.y, parking2.transform.position.z);
			transform.rotation = parking2.transform.rotation;
			rigidbody.isKinematic = true;
			arrow.GetComponent<TargetPod1>().enabled = false;
			parking2.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.SetActive(false);
			StartCoroutine("loadPotatoes");
		}
		// For Parking4 and Parking5 the snapping and freezing happen inside the coroutine instead
		// of here.
		if(col.collider.name == "Parking4")
		{
			StartCoroutine("unloadPotatoesPick");
		}
		if(col.collider.name == "Parking5")
		{
			StartCoroutine("unloadPotatoes");
		}
		
		if(col.collider.tag == "Farm")
		{
			StartCoroutine(FarmDust(col));
		}
		
		if(col.collider.tag != "Farm")
		{
			dust.SetActive(false);
		}
		        
          }
		
	/// <summary>
	/// Turns off the farm patch's BoxCollider so the same patch cannot start this again, then shows
	/// the dust.
	/// </summary>
	IEnumerator FarmDust(Collider col)
	{
		yield return new WaitForSeconds(0f);
		col.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
		dust.SetActive(true);
		yield return new WaitForSeconds(10f);
	}
	
	/// <summary>
	/// Timeline: 0.5 s wait, animation, 0.6 s, show carried potatoes and hide a pile, 0.5 s,
	/// restore driving. Example: the third run has count 3 and hides p3.
	/// </summary>
	IEnumerator pickPotatoes()
	{
		yield return new WaitForSeconds(0.5f);
		animation.Play("Take 0010");
		count++;
		yield return new WaitForSeconds(0.6f);
		potatoes.SetActive(true);
		if(count == 1)
			p1.SetActive(false);
		else if(count == 2)
			p2.SetActive(false);
		else if(count == 3)
			p3.SetActive(false);
		
		// Level 5 has two extra piles, so counts 4 and 5 hide p4 and p5; other levels stop at
		// three.
		if( Application.loadedLevel == 5 )
		{
			if(count == 4)
				p4.SetActive(false);
			else if(count == 5)
				p5.SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		rigidbody.isKinematic = false;
		race.SetActive(true);
		gear.SetActive(true);
		brake.SetActive(true);
		// Reactivates Parking2 and enables TargetPod1 on the arrow, so the next trigger is the
		// loading stop.
		parking2.SetActive(true);
		arrow.GetComponent<TargetPod1>().enabled = true;
		arrow.SetActive(true);
	}
	
	/// <summary>
	/// Mirrors pickPotatoes: hides the carried potatoes and shows the next load object, then
	/// reactivates Parking1 with TargetPod on the arrow.
	/// </summary>
	IEnumerator loadPotatoes()
	{
		yield return new WaitForSeconds(0.3f);
		animation.Play("Take 0011");
		load ++;
		yield return new WaitForSeconds(0.6f);
		potatoes.SetActive(false);
		if(load == 1)
			tractP1.SetActive(true);
		else if(load == 2)
			tractP2.SetActive(true);
		else if(load == 3)
		{
			tractP3.SetActive(true); 
			// The last load (third in level 2, fifth in level 5) also starts the handover to the
			// other tractor.
			if( Application.loadedLevel == 2 )
				StartCoroutine(changePlayer());
		}
			
		if( Application.loadedLevel == 5 )
		{
			if(load == 4)
				tractP11.SetActive(true);            
			else if(load == 5)
			{
				tractP12.SetActive(true);
				StartCoroutine(changePlayer());
			}
		}
		yield return new WaitForSeconds(0.5f);
		rigidbody.isKinematic = false;
		race.SetActive(true);
		gear.SetActive(true);
		brake.SetActive(true);
		parking1.SetActive(true);
		arrow.GetComponent<TargetPod>().enabled = true;
		arrow.SetActive(true);
	}
	
	/// <summary>
	/// Started by the Parking4 trigger; it snaps to parking3 and disables it, then uses unload1 to
	/// hide tractP4, tractP5, tractP6, and tractP13 and tractP14 in level 5, before re-enabling
	/// parking4 with TargetPod1 on arrow1.
	/// </summary>
	IEnumerator unloadPotatoesPick()
	{
		yield return new WaitForSeconds(0f);
		parking3.GetComponent<BoxCollider>().enabled = false;
		parking3.SetActive(false);
		transform.position = new Vector3(parking3.transform.position.x, transform.position.y, parking3.transform.position.z);
		transform.rotation = parking3.transform.rotation;
		rigidbody.isKinematic = true;
		arrow1.GetComponent<TargetPod>().enabled = false;
		race.SetActive(false);
		gear.SetActive(false);
		brake.SetActive(false);
		arrow1.SetActive(false);
		animation.Play("Take 0010");
		unload1 ++;
		Debug.Log("Value of unload1 is: " + unload1);
		yield return new WaitForSeconds(0.6f); 
		potatoes1.SetActive(true);
		if(unload1 == 1)
			tractP4.SetActive(false);
		else if(unload1 == 2)
			tractP5.SetActive(false);
		else if(unload1 == 3)
			tractP6.SetActive(false);
		

		if( Application.loadedLevel == 5 )
		{
			if(unload1 == 4)
				tractP13.SetActive(false);
			else if(unload1 == 5)
				tractP14.SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		rigidbody.isKinematic = false;
		race.SetActive(true);
		gear.SetActive(true);
		brake.SetActive(true);
		parking4.SetActive(true);
		parking4.GetComponent<BoxCollider>().enabled = true;
		arrow1.GetComponent<TargetPod1>().enabled = true;
		arrow1.SetActive(true);
	}
	
	/// <summary>
	/// Started by the Parking5 trigger; it snaps to parking4, uses unload2 to show tractP7 onward,
	/// and re-enables parking3 with TargetPod on arrow1.
	/// </summary>
	IEnumerator unloadPotatoes()
	{
		yield return new WaitForSeconds(0f);
		parking4.GetComponent<BoxCollider>().enabled = false;
		parking4.SetActive(false);
		transform.position = new Vector3(parking4.transform.position.x, transform.position.y, parking4.transform.position.z);
		transform.rotation = parking4.transform.rotation;
		rigidbody.isKinematic = true;
		arrow1.GetComponent<TargetPod1>().enabled = false;
		race.SetActive(false);
		gear.SetActive(false);
		brake.SetActive(false);
		arrow1.SetActive(false);
		animation.Play("Take 0011");
		unload2 ++;
		Debug.Log("Value of unload2 is: " + unload2);
		yield return new WaitForSeconds(0.6f);
		potatoes1.SetActive(false);
		if(unload2 == 1)
			tractP7.SetActive(true);
		else if(unload2 == 2)
			tractP8.SetActive(true);
		else if(unload2 == 3)
		{
			tractP9.SetActive(true);
			// The third unload in level 2, or the fifth in level 5, finishes the level.
			if( Application.loadedLevel == 2 )
				StartCoroutine("success");
		}
		
		if( Application.loadedLevel == 5 )
		{
			if(unload2 == 4)
				tractP15.SetActive(true);
			else if(unload2 == 5)
			{
				tractP16.SetActive(true);
				StartCoroutine("success");
			}
		}
		yield return new WaitForSeconds(0.5f);
		rigidbody.isKinematic = false;
		race.SetActive(true);
		gear.SetActive(true);
		brake.SetActive(true);
		parking3.SetActive(true);
		parking3.GetComponent<BoxCollider>().enabled = true;
		arrow1.GetComponent<TargetPod>().enabled = true;
		arrow1.SetActive(true);
	}
	
	/// <summary>
	/// Swaps tractor1 for tractor2, enables driving on tractorBaby, reveals parking5 and the
	/// controls, and sends SwitchTarget1 from the Main Camera before deactivating myself.
	/// </summary>
	IEnumerator changePlayer()
	{
		yield return new WaitForSeconds(0.3f);
		tractor1.SetActive(false);
		tractor2.SetActive(true);
		tractorBaby.GetComponent<CarController>().enabled=true;
		tractorBaby.GetComponent<Rotation>().enabled=true;
		parking5.SetActive(true);
		race.SetActive(true);
		gear.SetActive(true);
		brake.SetActive(true);
		GameObject.Find("Main Camera").SendMessageUpwards("SwitchTarget1");
		myself.SetActive(false);
	}
	
	/// <summary>
	/// After one second, calls Dia_Success on the GameDialogs component of the MainCamera-tagged
	/// object.
	/// </summary>
	IEnumerator success()
	{
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	
	
}
