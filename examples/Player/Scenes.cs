using UnityEngine;

/// <summary>
/// Builds each script's scene in code, with just the objects that the script and its helpers look
/// up or are handed, under the names the code uses, as the engine's scene would hold them.
/// </summary>
public static class Scenes {
	public static MonoBehaviour Current;

	// Clears the scene and builds the one for the named script; Application.LoadLevel builds it again.
	public static MonoBehaviour Load(string script){
		Engine.Reset();
		Engine.LevelBuilder = level => Build(script);
		return Build(script);
	}

	static MonoBehaviour Build(string script){
		System.Type type = typeof(OreMain).Assembly.GetType(script);
		if (script == "GenerateWorm") {
			MainCamera();
			return Current = Worm(new GameObject("oya"));
		}
		if (script == "Npost2023" || script == "posttes1_4") {
			MonoBehaviour effect = Add(MainCamera(), type);
			type.GetField("shader").SetValue(effect, new Shader());
			return Current = effect;
		}
		GameObject gui = new GameObject("oreGUI");
		gui.AddComponent<OreGUI>();
		gui.AddComponent<Renderer>().sharedMaterial = new Material(new Shader());
		new GameObject("oreGUICam").AddComponent<Camera>().orthographicSize = 5;
		if (script != "OreMain") Fighters();
		Current = Add(new GameObject(script), type);
		if (Current is newMain7 nm7) {
			Worm(new GameObject("worm_oya"));
			nm7.inu = new GameObject("inu");
			nm7.inu.transform.position = new Vector3(5, 0, -5);
			nm7.inu.AddComponent<Rigidbody>();
			nm7.ketu = new GameObject("ketu");
			nm7.ketu.transform.parent = nm7.inu.transform;
			nm7.inu.SetActive(false);
			nm7.guard = new GameObject("guard");
			nm7.abo = Prefab("abo");
			nm7.abo.AddComponent<abo>();
			nm7.abo.AddComponent<Rigidbody>();
			nm7.abo_frac = Prefab("abo_frac");
			nm7.abo_frac.AddComponent<fracObj>();
			nm7.unko = Prefab("unko");
			nm7.unko.AddComponent<unko>();
			nm7.unko.AddComponent<Rigidbody>();
			nm7.unko_frac = Prefab("unko_frac");
			nm7.unko_frac.AddComponent<fracObj>();
		}
		return Current;
	}

	static MonoBehaviour Add(GameObject go, System.Type type){
		return (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}

	static GameObject MainCamera(){
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Prefab(string name){
		GameObject prefab = new GameObject(name);
		Engine.MakePrefab(prefab);
		return prefab;
	}

	static GenerateWorm Worm(GameObject oya){
		GameObject generator = new GameObject("worm");
		generator.transform.parent = oya.transform;
		GenerateWorm worm = generator.AddComponent<GenerateWorm>();
		worm.head = Prefab("head");
		worm.body = Prefab("body");
		worm.tail = Prefab("tail");
		worm.oya = oya;
		return worm;
	}

	// The main camera, the two fighters on a stage disc of radius 30, their look targets and facings.
	static void Fighters(){
		MainCamera();
		Engine.StageRadius = 30;
		Fighter("p1_02", "p1", new Vector3(3, 0, 3), "p1_tage");
		Fighter("rv_02", "p2", new Vector3(-3, 0, -3), "p2_tage");
		new GameObject("p1p");
		new GameObject("p2p");
	}

	static void Fighter(string name, string tag, Vector3 position, string target){
		GameObject fighter = new GameObject(name) { tag = tag };
		fighter.transform.position = position;
		fighter.AddComponent<Rigidbody>();
		Animation clips = fighter.AddComponent<Animation>();
		for (int i = 1; i <= 65; i++) {
			clips.AddClip("a" + i);
		}
		GameObject look = new GameObject(target);
		look.transform.parent = fighter.transform;
		look.transform.localPosition = new Vector3(0, 1, 0);
	}
}
