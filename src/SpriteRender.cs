/*
 * A tenth of a second after start, hides the controls object, sets the shared paused flag,
 * disables the Player's Rotation component and shows the mission object.
 */
using UnityEngine;
using System.Collections;

public class spriteRender : MonoBehaviour 
{
	public GameObject mission;
	public GameObject controls;
	
	void Start () 
	{
		StartCoroutine("LevelStart");
	}
	
	void Update () 
	{
		
	}
	
	IEnumerator LevelStart()
	{
		yield return new WaitForSeconds(0.1f);
		controls.SetActive(false);
		TimeController.isGamePaused = true;
		GameObject.FindWithTag("Player").GetComponent<Rotation>().enabled =false;
		mission.SetActive(true);
	}
}
