using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// dotnet run --project examples/Player -- SCRIPT [FRAMES] [SEED] &lt; events.txt
/// Events come one a line, "FRAME what ...": touch X Y, key Z|X|LeftArrow|RightArrow,
/// button NAME, set FIELD VALUE, menu NAME. Frames count from 1; frame 0 means before the first.
/// </summary>
public static class Program {
	public static void Main(string[] args){
		int frames = args.Length > 1 ? int.Parse(args[1]) : 600;
		if (args.Length > 2) UnityEngine.Random.InitState(int.Parse(args[2]));
		List<string[]> events = new List<string[]>();
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim() != "") events.Add(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		Scenes.Load(args[0]);
		string last = "";
		for (int frame = 1; frame <= frames; frame++) {
			foreach (string[] e in events.Where(e => Math.Max(int.Parse(e[0]), 1) == frame)) Feed(e);
			Engine.Step();
			string shown = Shown();
			if (shown != last) Console.WriteLine("frame " + frame + ":" + shown);
			last = shown;
		}
		if (Scenes.Current.GetType().GetField("mat", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(Scenes.Current) is Material mat) {
			float[] arr = mat.GetFloatArray("_arr");
			if (arr != null) Console.WriteLine("_arr " + string.Join(" ", arr.Select(v => v.ToString("0.###", CultureInfo.InvariantCulture))));
			for (int i = 1; i <= 4 && arr == null; i++) Console.WriteLine("_opt" + i + " " + mat.GetVector("_opt" + i));
		}
	}

	// A tap, a key, a button, a public field set as the inspector does, or a [ContextMenu] method.
	static void Feed(string[] e){
		MonoBehaviour script = Scenes.Current;
		switch (e[1]) {
		case "touch":
			Engine.Tap(new Vector2(float.Parse(e[2], CultureInfo.InvariantCulture), float.Parse(e[3], CultureInfo.InvariantCulture)));
			break;
		case "key":
			Engine.PressKey(Enum.Parse<KeyCode>(e[2]));
			break;
		case "button":
			Engine.PressButton(e[2]);
			break;
		case "set":
			FieldInfo field = script.GetType().GetField(e[2]);
			field.SetValue(script, Convert.ChangeType(e[3], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "menu":
			MethodInfo item = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.First(m => m.GetCustomAttributes<ContextMenu>().Any(a => a.menuItem == e[2]));
			Engine.Call(script, item.Name);
			break;
		}
	}

	// The OreGUI quads on screen (not parked at -100 by Clear) and the script's public int fields.
	static string Shown(){
		string shown = "";
		OreGUI gui = UnityEngine.Object.FindObjectOfType<OreGUI>();
		MeshFilter filter = gui ? gui.GetComponent<MeshFilter>() : null;
		if (filter != null) {
			Vector3[] v = filter.mesh.vertices;
			shown += " quads " + Enumerable.Range(0, v.Length / 4).Count(q => v[q * 4].x != -100f);
		}
		foreach (FieldInfo f in Scenes.Current.GetType().GetFields().Where(f => f.FieldType == typeof(int))) {
			shown += " " + f.Name + " " + f.GetValue(Scenes.Current);
		}
		return shown;
	}
}
