// Example player: does the Unity player's part for the scripts in src/, on the stand-in in stubs/.
// It builds the two levels in code, runs the scripts' messages frame by frame and takes a click a
// line from standard input: a line names the object to click, an empty line runs a frame with none.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player
{
	public static int level;

	public static void Main(string[] args)
	{
		Begin(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.WindowsPlayer);
		string[] shown = Print(new string[0]);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Frame(line.Trim());
			shown = Print(shown);
		}
	}

	/// <summary>Starts afresh on the given platform at level 0, the menu.</summary>
	public static void Begin(RuntimePlatform platform)
	{
		Application.platform = platform;
		Time.deltaTime = 0.05f;
		GameObject.roots.Clear();
		Object.kept.Clear();
		Load(0);
	}

	/// <summary>One frame: the click, if any, Update on the active objects, then the level asked for.</summary>
	public static void Frame(string click = "")
	{
		if (click != "") Click(click);
		Send("Update");
		if (Application.levelToLoad is int next) Load(next);
	}

	/// <summary>Clicks the first active object of that name whose collider is on and not shrunk to zero.</summary>
	public static void Click(string name)
	{
		GameObject hit = GameObject.Active().FirstOrDefault(g => g.name == name && g.GetComponent<Collider2D>() is Collider2D c
			&& c.enabled && c.bounds.size.x != 0 && c.bounds.size.y != 0);
		if (hit == null)
		{
			Console.WriteLine("nothing to click: " + name);
			return;
		}
		hit.SendMessage("OnMouseDown");
		hit.SendMessage("OnMouseUp");
	}

	static void Send(string message)
	{
		foreach (GameObject g in GameObject.Active().ToArray()) g.SendMessage(message);
	}

	static void Load(int index)
	{
		Application.levelToLoad = null;
		GameObject.roots.RemoveAll(root => !Object.kept.Contains(root));
		level = index;
		if (index == 0) Menu(); else Game();
		Send("Awake");
		Send("Start");
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged", params Type[] components)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type type in components) g.AddComponent(type);
		return g;
	}

	static void Menu()
	{
		GameObject prefabs = Make("Prefabs", null);
		prefabs.SetActive(false);
		GameObject theme = Make("Main_Music", prefabs, tag: "Main_Music", components: typeof(AudioSource));
		Make("btnPlay", null, 0, -2, "Untagged", typeof(Collider2D), typeof(LoadLevels), typeof(effects_btn))
			.GetComponent<LoadLevels>().main_music = theme;
	}

	// Each room: its tag and next button, where it waits off the origin, its item group and its object
	// of cycling looks.
	static readonly (string room, string next, float x, float y, string group, string thing)[] rooms =
	{
		("BadRoom", "btnNext_bad", 20, 0, "Bed", "Lamp"),
		("BathRoom", "btnNext_bath", 0, 20, "Towel", "Mirror"),
		("Kitchen", "btnNext_kit", -20, 0, "Table", "Clock"),
		("LivingRoom", "btnNext_living", 0, -20, "Sofa", "Vase"),
	};

	static void Game()
	{
		GameObject game = Make("Game", null);
		GameObject btn = Make("btn", null);
		foreach (var r in rooms)
		{
			GameObject room = Make(r.room, game, r.x, r.y, r.room);
			Make(r.next, room, 0, -4, r.room, typeof(Collider2D), typeof(Controller));
			GameObject group = Make(r.group, Make("_items", room));
			GameObject buttons = Make(r.group, room, 0, -3);
			GameObject thing = Make(r.thing, Make("Objects", room));
			for (int i = 1; i <= 2; i++)
			{
				Make(r.group + i, group).SetActive(false);
				Make(r.group + i, buttons, i, 0, "Button", typeof(Collider2D), typeof(Decorate), typeof(effects_btn))
					.GetComponent<Decorate>().nameParent = r.room;
			}
			for (int i = 1; i <= 3; i++) Make(r.thing + i, thing);
			GM gm = Make(r.thing, room, 3, 0, "Button", typeof(Collider2D), typeof(GM)).GetComponent<GM>();
			gm.room = r.room;
			gm.nameTarget = "Objects";
			Make("icon", room, -3, 3, "_icon");
			Make("btn_" + r.room, btn, r.x / 5, r.y / 5, r.room, typeof(Collider2D), typeof(Controller), typeof(Music_Controller), typeof(effects_btn));
			Make(r.room + "_Music", null, tag: r.room + "_Music", components: typeof(AudioSource));
		}
		Make("btnNext", null, 6, -4, "Untagged", typeof(Collider2D), typeof(Button_Controller)).transform.localScale = new Vector3(0, 0, 0);
		Make("btn_back", null, -6, -4, "Untagged", typeof(Collider2D), typeof(Button_Controller), typeof(Music_Controller));
		Make("btn_replay", null, -6, 4, "Untagged", typeof(Collider2D), typeof(LoadLevels));
		GameObject rl = Make("RL", null, 6, 4);
		foreach (string name in new[] { "btn_rate", "btn_like" })
			Make(name, rl, 0, name == "btn_rate" ? 0 : -1, "Untagged", typeof(Collider2D), typeof(Like_Rate)).SetActive(false);
		Make("button_Audio", null, components: typeof(AudioSource));
		Make("bg2", null);
		ParticleSort sort = Make("Particles", null, components: new[] { typeof(ParticleSystem), typeof(Renderer), typeof(ParticleSort) })
			.GetComponent<ParticleSort>();
		sort.LayerName = "Front";
		sort.Order = 5;
	}

	/// <summary>Prints the lines of the scene that changed since the ones shown, and returns them all.</summary>
	static string[] Print(string[] shown)
	{
		string[] lines = GameObject.roots.SelectMany(root => root.Tree()).Select(Describe).ToArray();
		Console.WriteLine("-- level " + level);
		foreach (string line in lines.Except(shown)) Console.WriteLine(line);
		return lines;
	}

	static string Describe(GameObject g)
	{
		string path = g.name;
		for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		string line = $"{path} {(g.activeSelf ? "on" : "off")} at {g.transform.position} scale {g.transform.localScale}";
		if (g.GetComponent<AudioSource>() is AudioSource audio) line += audio.isPlaying ? " playing" : " silent";
		if (g.GetComponent<Collider2D>() is Collider2D c && !c.enabled) line += " collider off";
		if (g.GetComponent<Renderer>() is Renderer r) line += $" layer {r.sortingLayerName} {r.sortingOrder}";
		return line;
	}
}
