/// <summary>
/// Static pause state shared across scenes; it lasts until the app exits.
/// </summary>
static public class TimeController
{
	static public bool isGamePaused;
}
