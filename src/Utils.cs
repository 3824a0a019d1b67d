using UnityEngine;

/// <summary>
/// Scales positions and sizes laid out for the 960 x 640 design screen to the current screen.
/// </summary>
public class Utils
{
	public static float getX(float x)
	{
		return x * Screen.width / 960f;
	}
	
	public static float getY(float y)
	{
		return y * Screen.height / 640f;
	}
}
