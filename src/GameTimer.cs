/*
 * Measures level time with Time.timeSinceLevelLoad and draws a time bar that shrinks, using OnGUI.
 * Elapsed time is always the current time minus start minus the summed paused seconds, so Pause
 * and Resume must come in pairs for the paused total to stay right. SetTimeDuration sets both the
 * Toggle interval and the rate at which the bar shrinks. StartTime clears the counters and starts
 * the bar shrinking. Increment and Decrement move start, which lowers or raises the elapsed time.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	
	bool isStarted =false;
	public  bool isPaused = false;
	
	/// <summary>
	/// start is a timestamp in seconds since level load, and seconds keeps the last elapsed value
	/// worked out so it can be returned while paused.
	/// </summary>
	double start = -1, startTime = -1, seconds = -1, start_paused_seconds = -1, paused_seconds = -1;
	float timeDelay = 0;
	float pixelsPerSecond;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	
	Rect timebar_rect;
	
	void Awake()
	{
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
		texture_gameplay_timebar       = (Texture2D)Resources.Load("GamePlay/timebar",typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back",typeof(Texture2D));
		
		// The rectangle is cached so that DrawTimeBarBackground only has to change its width from
		// frame to frame.
		timebar_rect = new Rect(Utils.getX(525),Utils.getY(25),Utils.getX(texture_gameplay_timebar.width),Utils.getY(texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	void OnGUI ()
	{
		GUI.depth = 2;
		DrawBackground(520,20,texture_gameplay_timerbar_back,-5,-5);
		DrawTimeBarBackground(525,25,texture_gameplay_timebar,-5,-5);
		DrawBackground(445,0,texture_gameplay_timebar_clock,-10,-10);
	}
	
	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		// The offsets are percentages of the texture size: -5 on a texture 40 high gives -2, so
		// the height passed to Utils.getY is 38.
		offsetX = texture_.width*(offsetX/100);
		offsetY = texture_.height*(offsetY/100);
		
		GUI.DrawTexture( new Rect(Utils.getX(x),Utils.getY(y),Utils.getX(texture_.width),Utils.getY(texture_.height+offsetY)),texture_);
	}
	
	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
		offsetX = Utils.getX(texture_.width)*(offsetX/100);
		offsetY = Utils.getY(texture_.height)*(offsetY/100);
		
		
		// While paused or not yet started, the width is left alone, so the bar stays frozen at its
		// last size.
		if(isPaused == false && isStarted)
		{
			// The bar shrinks by pixelsPerSecond texture pixels per unpaused second. With a 400 wide
			// texture and a 60 second duration, pixelsPerSecond is about 6.67, so 60 seconds use up all
			// 400.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width)- Utils.getX(pixelsPerSecond)*(float)(Time.timeSinceLevelLoad - start -paused_seconds);
		}
		GUI.DrawTexture(timebar_rect,texture_);
		
		
	}
	
	public void reset ()
	{ 
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime()
	{
		// reset also clears the pause totals, so a restart does not carry over time from earlier
		// pauses.
		reset();
		startTime = 0; 
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	public void Pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused= true;
	}
	
	public void Resume()
	{
		isPaused= false;
		// Adds the length of the pause that just ended to the running total that elapsed time
		// subtracts.
		paused_seconds = paused_seconds + (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	/// <summary>
	/// Call this before the bar starts. A t of zero makes pixelsPerSecond infinite.
	/// </summary>
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		pixelsPerSecond = texture_gameplay_timebar.width/timeDelay;
	}
	
	public void Increment(float t)
	{
		start = start + t;
		// If start moves past the present, elapsed time would be negative. The timer is reset
		// instead, which also stops the bar until StartTime runs again.
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	
	public void Decrement(float t)
	{
		start = start - t;
		if(start < 0)
		{
			reset();
		}
	}
	
	public int GetElapsedTime()
	{
		if(isPaused == false)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		// While paused, this returns whatever seconds held from the last unpaused calculation.
		return (int)seconds;
	}
	
	public bool Toggle()
	{
		if(isPaused == false)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// Returns true once each time another timeDelay seconds have passed since the last
			// true. With a timeDelay of 10, calls at 9.5, 10.2 and 19.9 give false, true and
			// false, because startTime moves to 10.2.
			if((seconds - startTime) >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			return false;
		}
		return false;
	}
	
	
	
}
