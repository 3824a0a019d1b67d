/*
 * OnDrawGizmos walks the transforms from GetComponentsInChildren in order, drawing a line to each
 * entry from index 2 onward from the entry before it.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	public Transform[] AllPaths;
	public Color Cgizmoz;
	
	void OnDrawGizmos ()
	{
		Gizmos.color = Cgizmoz;
		
		AllPaths = GetComponentsInChildren<Transform>();
		
		for(int count =0; count<AllPaths.Length; count++)
		{
			if(count > 1 && AllPaths[count] != transform)
			{
				int p = count -1;
				Gizmos.DrawLine(AllPaths[p].position, AllPaths[count].position);
			}
		}
	}
}
