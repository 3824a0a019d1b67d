using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty level with the host's scenes registered and input at rest, and plays input as the
/// host does.
/// </summary>
public abstract class GameTest
{
	protected const string Success = "gameover_complete_bg", Failure = "gameover_failed_bg";

	protected GameTest()
	{
		Screen.width = 960;
		Screen.height = 640;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.touches = new Touch[0];
		Input.held = false;
		Input.axes.Clear();
		Scenes.Register();
		Engine.levels.Add(("Empty", () => { }));
		Application.LoadLevel(13);
		Do("wait 0.02");
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Player.Do(line);
	}

	/// <summary>Round trips: forward to the bay ahead, then back to the bay behind.</summary>
	protected static void Trips(int count)
	{
		for (int i = 0; i < count; i++)
			Do("forward 3", "wait 1", "back 3", "wait 1");
	}

	protected static GameObject Obj(string name)
	{
		return Scenes.made[name];
	}

	protected static bool Shown(string name)
	{
		return Obj(name).activeInHierarchy;
	}

	protected static void Mouse(float x, float y, bool held)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.held = held;
		Do("wait 0.02");
	}

	/// <summary>The main menu's Play button, started, with a sprite for each look.</summary>
	protected static DialogButton PlayButton()
	{
		Application.LoadLevel(1);
		Do("wait 0.1");
		DialogButton button = Obj("button_play").GetComponent<DialogButton>();
		button.hasTexture = true;
		button.texture1 = button.GetComponent<SpriteRenderer>().sprite = new Sprite();
		button.texture2 = new Sprite();
		return button;
	}

	protected static float CameraX()
	{
		return GameObject.Find("Main Camera").transform.position.x;
	}
}
