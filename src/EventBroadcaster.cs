/*
 * Instance methods raise two static parameterless events, so subscribers hear them from any
 * broadcaster.
 */
using UnityEngine;

public class EventBroadcaster : MonoBehaviour
{	
	void Start () 
	{
	}
	
	void Update () {
		
	}
	
	public void GameOver()
	{
		GameOverMsg();
	}
	
	public delegate void EventAction();
	
	public static event EventAction GameOverMsg;
	
	
	public void GameOverCollide()
	{
		GameOverMsg2();
	}
	
	public static event EventAction GameOverMsg2;	
	
}
