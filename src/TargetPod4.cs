using UnityEngine;

/// <summary>
/// Turns its arrow to face target every frame while enabled.
/// </summary>
public class TargetPod4 : MonoBehaviour {
	
	public Transform target;
	
	void Update () {
		transform.LookAt(target);
	}
}
