using UnityEngine;

/// <summary>
/// On the Main Camera: hands control to the level's cars in turn.
/// </summary>
public class VehicleController : MonoBehaviour {
	
	public GameObject[] cars;
	int current;
	
	public void ChangeCar()
	{
		current++;
		cars[current].GetComponent<CarController>().enabled = true;
		cars[current].GetComponent<CarController>().Pause(false);
		cars[current].GetComponent<Rotation>().enabled = true;
	}
}
