/*
 * Shows an animated loading screen. One coroutine pulses the child blocks in turn, scaling each up
 * to 1.4 and back to 1. Another coroutine loads the MainMenu scene after five seconds. Each pass
 * of animateLoadingBlocks starts a fresh copy of itself after half a second, so the pulses overlap
 * and keep going until the scene changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScript : MonoBehaviour {
	
	int blockNum = 0;
	
	// Use this for initialization
	void Start () {
		
		animateLoadingBlocks();
		
		StartCoroutine("animateLoadingBlocks");
		
		StartCoroutine("replaceScene");
	}
	
	IEnumerator replaceScene()
	{
		yield return new WaitForSeconds(5);
		print("Replace Scene");
		Application.LoadLevel("MainMenu");
	}

	IEnumerator animateLoadingBlocks()
	{
		float time = 1;
		Transform child = transform.GetChild(blockNum);

		Hashtable ht = new Hashtable();
		ht.Add("x", 1.4);
		ht.Add("y", 1.4);
		ht.Add("time", time);
		ht.Add("easetype", iTween.EaseType.easeInOutBack);
		
		iTween.ScaleTo(child.gameObject, ht);
		iTween.ScaleTo(child.gameObject, iTween.Hash( "x", 1f, "y", 1f, "time", time, "delay",time/2, "easetype", iTween.EaseType.easeInOutBack));
		
		print("Block Num = "+blockNum);
		
		// blockNum cycles through 0, 1, 2 and back to 0, so GetChild needs at least three
		// children.
		if(blockNum == 2)
		{
			blockNum = 0;
		}
		else
		{
			blockNum++;
		}
		
		iTween.ScaleTo(child.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", time, "delay",time/2, "easetype", iTween.EaseType.easeInOutBack));

		yield return new WaitForSeconds(time/2);
		StartCoroutine("animateLoadingBlocks");
	}
}
