using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Feeds the player's input to the frame loop at 60 frames a game second, and prints the result dialog when it shows.
/// </summary>
public static class Player
{
	const float step = 1f / 60;
	static string dialog = "";

	/// <summary>One line of input: forward, back, left or right S; wait S; click NAME.</summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		if (words.Length == 0)
			return;
		if (words.Length != 2 || (words[0] != "click" && !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
			Console.WriteLine("Not understood: " + line);
		else if (words[0] == "click")
			Click(words[1]);
		else if (words[0] == "wait")
			Run(seconds);
		else if (words[0] == "forward" || words[0] == "back")
			Hold("Vertical", words[0] == "forward" ? 1 : -1, seconds);
		else if (words[0] == "left" || words[0] == "right")
			Hold("Horizontal", words[0] == "right" ? 1 : -1, seconds);
		else
			Console.WriteLine("Not understood: " + line);
	}

	static void Hold(string axis, float value, float seconds)
	{
		Input.axes[axis] = value;
		Run(seconds);
		Input.axes[axis] = 0;
	}

	static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / step); i++)
			Frame();
	}

	static void Frame()
	{
		Engine.Frame(step);
		string shown = GameObject.Find("gameover_complete_bg") ? "success" : GameObject.Find("gameover_failed_bg") ? "failure" : "";
		if (shown != dialog && shown != "")
			Console.WriteLine("Dialog shown: " + shown);
		dialog = shown;
	}

	/// <summary>Presses the mouse over the centre of the named object on one frame and releases it on the next.</summary>
	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (!target)
		{
			Console.WriteLine("Nothing to click: " + name);
			return;
		}
		Input.mousePosition = GameObject.FindWithTag("HUDCamera").camera.WorldToScreenPoint(target.transform.position);
		Input.held = true;
		Frame();
		Input.held = false;
		Frame();
	}
}
