using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes on a reset engine and plays them through the example's commands.
static class Game
{
	static StringWriter log = new StringWriter();

	public static string Log { get { return log.ToString(); } }

	public static void Load(string scene, Action setup = null)
	{
		Host.Reset();
		Scenes.Register();
		foreach (FieldInfo f in typeof(HelperClass).GetFields(BindingFlags.Public | BindingFlags.Static))
			f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : 0);
		Levelselection.WhichLevelIsOn = 0;
		Advertisement.ready = HZVideoAd.ready = HZInterstitialAd.ready = false;
		UIItemSlot.draggedItem = null;
		if (setup != null) setup();
		log = new StringWriter();
		Console.SetOut(log);
		Application.LoadLevel(scene);
		Host.Frame(1f / 30f);
	}

	public static void Do(params string[] commands) { foreach (string c in commands) Program.Run(c); }
	public static GameObject Obj(string name) { return Host.Objects.First(o => o.name == name); }
	public static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	public static float Alpha(string panel) { return Get<UIPanel>(panel).alpha; }
	public static int Count(string text) { return Log.Split('\n').Count(l => l.Contains(text)); }
	public static void ClearLog() { log.GetStringBuilder().Clear(); }

	// The bus menu's buttons, in pixels from the bottom-left.
	public const string Next = "click 1175 400", Previous = "click 105 400", Select = "click 640 100";

	// Chooses the shown bus and a level, and waits for the selection panel to close.
	public static void Choose(string level) { Do(Select, "send LevelSelection " + level, "wait 1"); }

	// Level 1 with the white bus: the three passengers board at the pickup stop.
	public static void Board()
	{
		Load("Mainscene");
		Choose("Mlvl1");
		Do("move BusWhite 0 0 0", "wait 5");
	}
}
