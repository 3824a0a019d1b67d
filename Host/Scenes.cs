using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level's scene in code, with what the scripts look up by name and tag, as the Unity scenes would hold it.
/// Vehicles face +z; their bays are triggers straight ahead (z = 20) and behind (z = -20), so forward and back reach them.
/// </summary>
public static class Scenes
{
	/// <summary>Every object the builder of the loaded level made, by name.</summary>
	public static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static void Register()
	{
		Engine.levels.Clear();
		Level("Loading", Loading);
		Level("MainMenu", MainMenu);
		Level("Farm2", Farm);
		Level("Forklift3", Forklift);
		Level("Forklift4", Forklift);
		Level("Farm5", Farm);
		Level("Forklift6", Forklift);
		for (int i = 7; i <= 12; i++)
			Level("CarPark" + i, CarPark);
	}

	static void Level(string name, Action build)
	{
		int index = Engine.levels.Count;
		Engine.levels.Add((name, () =>
		{
			Console.WriteLine("Loaded level " + index + " " + name);
			made.Clear();
			build();
		}));
	}

	static GameObject Make(string name, Vector3 position = default, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.position = position;
		made[name] = g;
		return g;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = Make(name, position, parent, tag);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Bay(string name, float x, float z, bool active)
	{
		GameObject bay = Box(name, new Vector3(x, 0, z), new Vector3(4, 4, 4), true);
		bay.SetActive(active);
		return bay;
	}

	static GameObject Vehicle(string name, float x, bool control)
	{
		GameObject v = Box(name, new Vector3(x, 0, -20), new Vector3(2, 2, 4), false);
		v.AddComponent<Rigidbody>();
		v.AddComponent<Animation>();
		v.AddComponent<CarController>().enabled = control;
		v.AddComponent<Rotation>().enabled = control;
		return v;
	}

	static GameObject Arrow(GameObject vehicle)
	{
		return Make("arrow_" + vehicle.name, vehicle.transform.position + new Vector3(0, 3, 0), vehicle);
	}

	static void Point(Behaviour pod, GameObject bay, bool enabled)
	{
		pod.GetType().GetField("target").SetValue(pod, bay.transform);
		pod.enabled = enabled;
	}

	/// <summary>Sets the named fields, then gives every GameObject field left empty the scene's object of that name.</summary>
	static void Wire(MonoBehaviour script, params object[] fields)
	{
		for (int i = 0; i < fields.Length; i += 2)
			script.GetType().GetField((string)fields[i]).SetValue(script, fields[i + 1]);
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
			f.SetValue(script, made.TryGetValue(f.Name, out GameObject g) ? g : Make(f.Name));
	}

	static void Hide(string names)
	{
		foreach (string name in names.Split(' '))
			made[name].SetActive(false);
	}

	static void Hud()
	{
		Make("HUD Camera", new Vector3(0, 0, -1000), null, "HUDCamera").AddComponent<Camera>();
	}

	static DialogButton Button(string name, float x, float y, GameObject parent)
	{
		GameObject b = Box(name, new Vector3(x, y, -990), new Vector3(120, 60, 1), false, "Untagged", parent);
		b.AddComponent<SpriteRenderer>();
		return b.AddComponent<DialogButton>();
	}

	/// <summary>What every level holds: the Main Camera following the vehicles, the HUD camera, the result dialog, the controls and the dust.</summary>
	static void Common(params GameObject[] vehicles)
	{
		Hud();
		GameObject dialog = Make("gameover_dialog");
		Make("gameover_failed_bg", new Vector3(480, 320, -990), dialog).SetActive(false);
		Make("gameover_complete_bg", new Vector3(480, 320, -990), dialog).SetActive(false);
		foreach (string name in new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value" })
			Make(name, new Vector3(480, 320, -990), dialog).AddComponent<TextMesh>();
		Button("gameover_button_next", 600, 200, dialog);
		Button("gameover_button_restart", 360, 200, dialog);
		GameObject cam = Make("Main Camera", vehicles[0].transform.position + new Vector3(0, 30, -30), null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SwitchCamera>().targets = vehicles.Select(v => v.transform).ToArray();
		cam.AddComponent<VehicleController>().cars = vehicles;
		cam.AddComponent<GameDialogs>().dialog = dialog.AddComponent<GameOverDialog>();
		Make("race");
		Make("gear");
		Make("brake");
		Make("dust").SetActive(false);
	}

	static void Loading()
	{
		GameObject loading = Make("Loading");
		for (int i = 0; i < 3; i++)
			Make("block" + i, new Vector3(i * 2, 0, 0), loading);
		loading.AddComponent<LoadingScript>();
	}

	static void MainMenu()
	{
		Hud();
		MainButtons menu = Make("MainButtons").AddComponent<MainButtons>();
		Button("button_play", 480, 320, null).TouchDown_Click_Event += button => menu.Btn_Play();
	}

	/// <summary>Levels 2 and 5: tractor 1 picks at Parking1 and loads at Parking2; then tractor 2 picks at Parking4 and unloads at Parking5.</summary>
	static void Farm()
	{
		GameObject t1 = Vehicle("tractor1", 0, true), t2 = Vehicle("tractor2", 50, false);
		t1.tag = "Player";
		GameObject p1 = Bay("Parking1", 0, 20, true), p2 = Bay("Parking2", 0, -20, false);
		GameObject p4 = Bay("Parking4", 50, 20, false), p5 = Bay("Parking5", 50, -20, false);
		Box("Farm", Vector3.zero, new Vector3(10, 4, 2), true, "Farm");
		GameObject a = Arrow(t1), a1 = Arrow(t2);
		Point(a.AddComponent<TargetPod>(), p1, true);
		Point(a.AddComponent<TargetPod1>(), p2, false);
		Point(a1.AddComponent<TargetPod>(), p4, true);
		Point(a1.AddComponent<TargetPod1>(), p5, false);
		Common(t1, t2);
		Wire(t1.AddComponent<targetDetection>(), "parking1", p1, "parking2", p2, "parking5", p4, "arrow", a, "tractor1", t1, "tractor2", t2, "tractorBaby", t2, "myself", t1);
		Wire(t2.AddComponent<targetDetection>(), "parking3", p4, "parking4", p5, "arrow1", a1, "myself", t2);
		Hide("potatoes potatoes1 tractP1 tractP2 tractP3 tractP7 tractP8 tractP9 tractP11 tractP12 tractP15 tractP16");
	}

	/// <summary>Levels 3, 4 and 6: forklift 1 picks at Parking1 and loads at Parking2; then forklift 2 picks at Parking4 and drops at Parking5 to Parking8, all behind it.</summary>
	static void Forklift()
	{
		GameObject f1 = Vehicle("forklift1", 0, true), f2 = Vehicle("forklift2", 50, true);
		f2.SetActive(false);
		GameObject p1 = Bay("Parking1", 0, 20, true), p2 = Bay("Parking2", 0, -20, false), p4 = Bay("Parking4", 50, 20, false);
		GameObject[] drops = Enumerable.Range(5, 4).Select(i => Bay("Parking" + i, 50, -20, false)).ToArray();
		GameObject a = Arrow(f1), a1 = Arrow(f2);
		Point(a.AddComponent<TargetPod>(), p1, true);
		Point(a.AddComponent<TargetPod1>(), p2, false);
		Point(a1.AddComponent<TargetPod>(), p4, true);
		Point(a1.AddComponent<TargetPod1>(), drops[0], false);
		Point(a1.AddComponent<TargetPod2>(), drops[1], false);
		Point(a1.AddComponent<TargetPod3>(), drops[2], false);
		Point(a1.AddComponent<TargetPod4>(), drops[3], false);
		Common(f1, f2);
		Wire(f1.AddComponent<ForkLifterTargetDetection>(), "arrow", a, "parking1", p1, "parking2", p2, "tractor1", f1, "tractor2", f2, "parking3", p4, "myself", f1);
		Wire(f2.AddComponent<ForkLifterTargetDetection>(), "arrow", a1, "parking4", p4, "parking5", drops[0], "parking6", drops[1], "parking7", drops[2], "parking8", drops[3], "myself", f2);
		Hide("forkSack forkSack1 tract1 tract2 level2tract3 level5tract4 sack5 sack6 putSack5 puckSack6");
	}

	/// <summary>Levels 7 to 12: car 1 parks on its spot; car 2 parks in bay Parking2, car 3 in the green bay Parking3. A wall stands behind car 2.</summary>
	static void CarPark()
	{
		GameObject c1 = Vehicle("car1", 0, true), c2 = Vehicle("car2", 50, false), c3 = Vehicle("car3", 100, false);
		GameObject spot = Bay("spot", 0, 20, true);
		spot.tag = "Spot";
		GameObject p2 = Bay("Parking2", 50, 20, true), p3 = Bay("Parking3", 100, 20, true);
		Box("wall", new Vector3(50, 0, -30), new Vector3(10, 4, 2), false);
		Box("ground", new Vector3(50, -1.5f, 0), new Vector3(300, 2, 300), false, "ground");
		ParkingScript parking = c1.AddComponent<ParkingScript>();
		parking.parking = spot;
		parking.target = Arrow(c1).transform;
		Common(c1, c2, c3);
		Wire(c2.AddComponent<Detection2>(), "parkingRef", p2, "greenparkingRef", p3);
		Wire(c3.AddComponent<Detection2>(), "parkingRef", p2, "greenparkingRef", p3);
		Hide("parking greenparking");
	}
}
