/*
 * Spins this object about its local vertical axis at 18 degrees per second.
 */
using UnityEngine;

public class rotationexcavator : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate( 0, 18f * Time.deltaTime ,0);
	}
}
