// The start: does the engine's part of loading a screen, then feeds it presses.
//   store WIDTHxHEIGHT [X,Y ...]
//   gear WIDTHxHEIGHT LEVEL [X1,Y1-X2,Y2 ...]
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		string[] size = args[1].Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		if (args[0] == "gear") {
			GameObject lever = BuildGear(int.Parse(args[2]));
			PrintLever(lever);
			foreach (string a in args.Skip(3)) {
				Console.WriteLine("drag " + a);
				string[] ends = a.Split('-');
				Drag(Point(ends[0]), Point(ends[1]));
				PrintLever(lever);
			}
			return;
		}
		BuildStore();
		Intro();
		foreach (GameObject o in GameObject.scene.Where(o => o.guiTexture != null))
			Console.WriteLine(o.name + " " + Pixels(o.guiTexture.GetScreenRect()));
		foreach (string a in args.Skip(2)) {
			Console.WriteLine("tap " + a);
			Tap(Point(a));
		}
	}

	// Every name Store.Start finds; all but the background start below the screen.
	public static void BuildStore() {
		GameObject.scene.Clear();
		foreach (string name in "BG completetext title innerbox facebook lvltext leveltext lBorad google Achievements".Split(' '))
			Add(name, 0, name == "BG" ? 0 : -1, 0).AddComponent<GUITexture>();
		// The buttons that react stand side by side, W/6 wide for home and mgames, W/4.5 for each
		// product; each lock sits on its product.
		string[] row = { "home", "mgames", "Noads", "trucks", "levels" };
		float x = 0;
		for (int i = 0; i < row.Length; i++) {
			Add(row[i], x, -1, 0).AddComponent<GUITexture>();
			if (i > 1)
				Add("lock" + (i - 1), x, -1, 1).AddComponent<GUITexture>();
			x += i < 2 ? 1 / 6f : 1 / 4.5f;
		}
		new GameObject("Store").AddComponent<Store>();
	}

	// The intro's last slide ends two seconds in.
	public static void Intro() {
		for (int i = 0; i < 180; i++)
			Engine.Frame(new Vector2(), false);
	}

	// The slot, and in front of it the lever, which changetexture moves; then Start runs.
	public static GameObject BuildGear(int level) {
		GameObject.scene.Clear();
		JControlledCar.currentlevel = level;
		GameObject slot = Add("gearset", 0, 0, 0);
		slot.AddComponent<GUITexture>();
		GameObject lever = Add("gear", 0, 0, 1);
		changetexture gear = lever.AddComponent<changetexture>();
		gear.gear = lever;
		gear.gearset = slot.guiTexture;
		Engine.Frame(new Vector2(), false);
		return lever;
	}

	static void PrintLever(GameObject lever) {
		GUITexture t = lever.guiTexture;
		Console.WriteLine("lever " + t.texture.name + " " + Pixels(t.GetScreenRect()) + " swipegear " + changetexture.swipegear);
	}

	static GameObject Add(string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		// Insets alone size each rect.
		o.transform.localScale = new Vector3(0, 0, 0);
		return o;
	}

	public static void Drag(Vector2 from, Vector2 to) {
		Engine.Frame(from, true);
		Engine.Frame(to, true);
		Engine.Frame(to, false);
	}

	public static void Tap(Vector2 p) {
		Drag(p, p);
	}

	static Vector2 Point(string s) {
		string[] xy = s.Split(',');
		return new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
	}

	static string Pixels(Rect r) {
		return $"{r.x:0} {r.y:0} {r.width:0} {r.height:0}";
	}
}
