/*
 * Drives a forklift's pick, load and unload cycle from trigger zones recognised by collider name.
 * Entering a zone snaps the vehicle onto it, makes its rigidbody kinematic, and hides the race,
 * gear and brake controls and the guide arrow. A coroutine then plays the attached animation and
 * bumps a per-step counter whose value picks which sack or tractor object to show or hide. At the
 * end it restores the controls and enables the next zone and the matching arrow TargetPod
 * component. Level-index checks extend the cycle to more sacks in some scenes, and the last steps
 * either open the success dialog or hand off to the next tractor.
 */
using UnityEngine;
using System.Collections;

public class ForkLifterTargetDetection : MonoBehaviour
{
	public GameObject arrow;
	public GameObject parking1;
	public GameObject parking2;
	public GameObject forkSack;
	
	public GameObject sack1;
	public GameObject sack2;
	
	public GameObject tract1;
	public GameObject tract2;
	
	public GameObject race;
	public GameObject gear;
	public GameObject brake;
	
	public GameObject tractor1;
	public GameObject tractor2;
	
	/// <summary>
	/// Step counters are zeroed in Start and incremented once per coroutine run, and each value
	/// maps to a specific scene object. For example, the second pickSack run leaves pick at 2 and
	/// hides sack2.
	/// </summary>
	private int pick, load,unload1,unload2, park;
	
	public GameObject parking3;
	public GameObject myself;
	
	public GameObject parking4;
	public GameObject parking5;
	
	public GameObject forkSack1;
	public GameObject sack3;
	public GameObject sack4;
	
	public GameObject level2sack3;
	public GameObject level2tract3;
	
	public GameObject sack5;
	public GameObject sack6;
	
	public GameObject unloadSack5;
	public GameObject parking7;
	public GameObject putSack5;
	
	public GameObject level5sack4;
	public GameObject level5tract4;
	
	public GameObject unloadSack6;
	public GameObject parking8;
	
	public GameObject puckSack6;
	
	public GameObject parking6;
	
	public GameObject dust;
	
	void Start ()
	{
		pick = 0;
		load = 0;
		unload1=0;
		unload2=0;
		park=0;
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col) 
	{
		Debug.Log("name: "+ col.collider.name);
		if(col.collider.name == "Parking1") 
		{
			// Disabling the zone's collider stops repeat triggers while the coroutine runs.
			// pickSack re-enables Parking2 and loadSack re-enables Parking1, so the two zones
			// alternate.
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			// Only x and z are taken from the zone, so the forklift keeps its height.
			transform.position = new Vector3(parking1.transform.position.x, transform.position.y, parking1.transform.position.z);
			transform.rotation = parking1.transform.rotation;
			rigidbody.isKinematic = true;
			parking1.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.GetComponent<TargetPod>().enabled=false;
			arrow.SetActive(false);
			StartCoroutine("pickSack");
		}
		if(col.collider.name == "Parking2") {
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			transform.position = new Vector3(parking2.transform.position.x, transform.position.y, parking2.transform.position.z);
			transform.rotation = parking2.transform.rotation;
			rigidbody.isKinematic = true;
			parking2.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.GetComponent<TargetPod1>().enabled=false;
			arrow.SetActive(false);
			StartCoroutine("loadSack");
		}
		if(col.collider.name=="Parking4")
		{
			// Parking4 does its snapping inside the coroutine one frame later, not here.
			StartCoroutine("unloadSackPick");
		}
		if(col.collider.name=="Parking5")
		{
		    col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			transform.position = new Vector3(parking5.transform.position.x, transform.position.y, parking5.transform.position.z);
			transform.rotation = parking5.transform.rotation;
			rigidbody.isKinematic = true;
			parking5.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.SetActive(false);
			arrow.GetComponent<TargetPod1>().enabled=false;
			StartCoroutine("unloadSackUnload");
		}
		if(col.collider.name =="Parking6")
		{
		    transform.position = new Vector3(parking6.transform.position.x, transform.position.y, parking6.transform.position.z);
			transform.rotation = parking6.transform.rotation;
			rigidbody.isKinematic = true;
			parking6.SetActive(false);
			arrow.SetActive(false);
			arrow.GetComponent<TargetPod2>().enabled=false;
			// Level 3 ends at this zone, while levels 4 and 6 go on to another unload.
			if(Application.loadedLevel==3)
			{
				sack6.SetActive(true);
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			}
			else if(Application.loadedLevel==4 || Application.loadedLevel==6)
			{
				StartCoroutine("unloadSackUnload");
			}
		}
		if(col.collider.name=="Parking7")
		{
		    transform.position = new Vector3(parking7.transform.position.x, transform.position.y, parking7.transform.position.z);
			transform.rotation = parking7.transform.rotation;
			rigidbody.isKinematic = true;
			parking7.SetActive(false);
			arrow.SetActive(false);
			arrow.GetComponent<TargetPod3>().enabled=false;
			
			if(Application.loadedLevel==4)
			{
				putSack5.SetActive(true);
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			}
			else if(Application.loadedLevel==6)
			{
				StartCoroutine("unloadSackUnload");
			}
		}
		if(col.collider.name=="Parking8")
		{
		    transform.position = new Vector3(parking8.transform.position.x, transform.position.y, parking8.transform.position.z);
			transform.rotation = parking8.transform.rotation;
			rigidbody.isKinematic = true;
			parking8.SetActive(false);
			arrow.SetActive(false);
			arrow.GetComponent<TargetPod4>().enabled=false;
			puckSack6.SetActive(true);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		}
		// Farm-tagged triggers start the dust, and every other trigger, parking zones included,
		// turns it off.
		if(col.collider.tag=="Farm")
		{
			StartCoroutine(FarmDust(col));
		}
		if(col.collider.tag!="Farm")
		{

			dust.SetActive(false);
		}
	}
	
	/// <summary>
	/// Disables the farm zone's collider so dust starts once per zone. The zero-second wait defers
	/// this to a later frame, and the final ten-second wait ends the coroutine with nothing after
	/// it.
	/// </summary>
	IEnumerator FarmDust(Collider col)
	{
			yield return new WaitForSeconds(0f);
			col.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
			dust.SetActive(true);
		    yield return new WaitForSeconds(10);

	}
	
	
	IEnumerator pickSack ()
	{
			yield return new WaitForSeconds(0f);
			animation.Play();
			pick++;
			Debug.Log("The value of pick variable is: "+pick);
			// Values 1 and 2 hide sack1 and sack2 in every level. Values 3 and 4 act only in the
			// levels the checks below allow.
			if(pick == 1)
			{
				sack1.SetActive(false);
			}
			else if(pick==2)
			{
				sack2.SetActive(false);
			}
			if(Application.loadedLevel==4 || Application.loadedLevel == 6)
			{
				if(pick==3)
				{
					level2sack3.SetActive(false);
				}
					if(Application.loadedLevel==6 && pick==4)
					{
						level5sack4.SetActive(false);
					}
			}
			// These waits space out the fork sack appearing and control returning after the
			// animation starts.
			yield return new WaitForSeconds(0.3f);
			forkSack.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			rigidbody.isKinematic = false;
			race.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			parking2.SetActive(true);
			parking2.GetComponent<BoxCollider>().enabled=true;
			arrow.SetActive(true);
			arrow.GetComponent<TargetPod1>().enabled=true;
	}
	
	IEnumerator loadSack ()
	{
			yield return new WaitForSeconds(0f);
			animation.Play();
			load++;
			Debug.Log("The value of load variable is: "+load);
			yield return new WaitForSeconds(0.6f);
			forkSack.SetActive(false);
			// The last load of a level starts changeTractor: load 2 on level 3, load 3 on level 4,
			// and load 4 on level 6. On level 6, loads 2 and 3 only show the tractor's sacks.
			if(load == 1)
			{
				tract1.SetActive(true);
			}
			else if(load==2)
			{
				tract2.SetActive(true);
				if(Application.loadedLevel==3)
				{
				 	StartCoroutine("changeTractor");
				}
			}
			if(Application.loadedLevel==4 || Application.loadedLevel == 6)
			{
				if(load==3)
				{
					level2tract3.SetActive(true);
					if(Application.loadedLevel==4)
					{
					StartCoroutine("changeTractor");
					}
				}
				if(Application.loadedLevel==6 && load==4)
				{
					level5tract4.SetActive(true);
					StartCoroutine("changeTractor");
				}
			}
			yield return new WaitForSeconds(0.5f);		
			rigidbody.isKinematic = false;
			race.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			parking1.SetActive(true);
			parking1.GetComponent<BoxCollider>().enabled=true;
			arrow.SetActive(true);
			arrow.GetComponent<TargetPod>().enabled=true;
	}
	
	IEnumerator unloadSackPick ()
	{
			yield return new WaitForSeconds(0f);
			parking4.GetComponent<BoxCollider>().enabled=false;
		    transform.position = new Vector3(parking4.transform.position.x, transform.position.y, parking4.transform.position.z);
			transform.rotation = parking4.transform.rotation;
			rigidbody.isKinematic = true;
			parking4.SetActive(false);
			race.SetActive(false);
			gear.SetActive(false);
			brake.SetActive(false);
			arrow.GetComponent<TargetPod>().enabled=false;
			arrow.SetActive(false);
			yield return new WaitForSeconds(0f);
			animation.Play();
			// Logged before the increment, so the log shows the previous count.
			Debug.Log("Value of unload1 variable is: "+unload1);
			unload1++;
			yield return new WaitForSeconds(0.6f);
			forkSack1.SetActive(true);
			// unload1 picks the next destination and arrow component: 1 gives Parking5 with
			// TargetPod1, 2 gives Parking6 with TargetPod2, 3 gives Parking7 with TargetPod3 on
			// levels 4 and 6, and 4 gives Parking8 with TargetPod4 on level 6.
			if(unload1 == 1)
			{
				sack3.SetActive(false);
				parking5.SetActive(true);
				arrow.GetComponent<TargetPod1>().enabled=true;
			}
			
			else if(unload1==2)
			{
				sack4.SetActive(false);
				parking6.SetActive(true);
				arrow.GetComponent<TargetPod2>().enabled=true;
			}
			if(Application.loadedLevel==4 || Application.loadedLevel==6)
			{
					if(unload1==3)
					{
						unloadSack5.SetActive(false);
						parking7.SetActive(true);
						arrow.GetComponent<TargetPod3>().enabled=true;
					}
					if(Application.loadedLevel==6 && unload1==4)
					{
						unloadSack6.SetActive(false);
						parking8.SetActive(true);
						arrow.GetComponent<TargetPod4>().enabled=true;
					}
			}
			yield return new WaitForSeconds(0.5f);
			// Parking4 stays off here, and unloadSackUnload turns it back on after the drop.
			rigidbody.isKinematic = false;
			race.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			arrow.SetActive(true);
	}
	
	IEnumerator unloadSackUnload ()
	{
			yield return new WaitForSeconds(0.5f);
			animation.Play();
			unload2++;
			Debug.Log("Value of unload2 variable is: "+unload2);
			yield return new WaitForSeconds(0.6f);
			forkSack1.SetActive(false);
			
			// unload2 places the dropped sack: 1 shows sack5, 2 shows sack6 and 3 shows putSack5.
			if(unload2 == 1)
			{
				sack5.SetActive(true);
			}
			else if(unload2==2)
			{
				sack6.SetActive(true);
			}
			else if(unload2==3)
			{
				putSack5.SetActive(true);
			}
			yield return new WaitForSeconds(0.5f);
			rigidbody.isKinematic = false;
			// Re-enabling Parking4 and TargetPod sends the forklift back for the next sack.
			parking4.SetActive(true);
			parking4.GetComponent<BoxCollider>().enabled=true;
			race.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			arrow.SetActive(true);
			arrow.GetComponent<TargetPod>().enabled=true;
	}
	
	/// <summary>
	/// Runs half a second after a level's final load. It swaps the first tractor for the second,
	/// makes Parking3 the goal, and sends SwitchTarget1 to the object named Main Camera and its
	/// parents before deactivating myself.
	/// </summary>
	IEnumerator changeTractor ()
	{
			yield return new WaitForSeconds(0.5f);
			tractor1.SetActive(false);
			tractor2.SetActive(true);
			race.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			parking3.SetActive(true);
			GameObject.Find("Main Camera").SendMessageUpwards("SwitchTarget1");
			myself.SetActive(false);
	}
}
