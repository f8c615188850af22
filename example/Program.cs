// The start: plays Unity's part and no more. It builds the scene that is asked for (Scenes), passes the
// player's typed commands on as clicks, axes, collisions and triggers, and runs the frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public static class Program {

	const string HELP = "commands: click NAME [N], slide NAME VALUE, axis NAME VALUE, frames N, collide NAME, trigger NAME enter|exit, load SCENE, show, quit";

	public static void Main() {
		start(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs"));
		Console.WriteLine(HELP);
		for(string line; (line = Console.ReadLine()) != null;) {
			try {
				run(line);
			} catch(Exception e) {
				Console.WriteLine("could not " + line + ": " + e.Message);
			}
		}
	}

	//A new start of the phone build, with its PlayerPrefs under dataPath
	public static void start(string dataPath) {
		Application.isMobilePlatform = true;
		Application.persistentDataPath = dataPath;
		Engine.reset();
		Engine.sceneBuilder = Scenes.build;
		Engine.loadScene("Preloader");
	}

	//The n-th active object of that name, from 1
	public static GameObject find(string name, int n = 1) {
		return Engine.allObjects().Where(go => go.activeInHierarchy && go.name == name).Skip(n - 1).FirstOrDefault();
	}

	public static void run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) {
			return;
		}
		string last = words[words.Length - 1];
		string name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
		string all = string.Join(" ", words.Skip(1));
		switch(words[0]) {
			case "click":
				int n = 1;
				bool counted = words.Length > 2 && int.TryParse(last, out n);
				click(counted ? name : all, counted ? n : 1);
				break;
			case "slide":
				find(name).GetComponent<Slider>().value = float.Parse(last, CultureInfo.InvariantCulture);
				Engine.frames(1);
				break;
			case "axis":
				Input.axes[name] = float.Parse(last, CultureInfo.InvariantCulture);
				break;
			case "frames":
				Engine.frames(int.Parse(last));
				break;
			case "collide":
				find(all).SendMessage("OnCollisionEnter", new Collision());
				Engine.frames(1);
				break;
			case "trigger":
				find(name).SendMessage(last == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
				Engine.frames(1);
				break;
			case "load":
				Engine.loadScene(all);
				Engine.frames(1);
				break;
			case "show":
				foreach(GameObject root in Engine.allObjects().Where(go => go.transform.parent == null).ToList()) {
					show(root, 0);
				}
				break;
			case "quit":
				Engine.quit();
				break;
			default:
				Console.WriteLine(HELP);
				break;
		}
	}

	//A Button or Toggle on it or above it; else its OnClick; else a GUI label
	static void click(string name, int n) {
		GameObject clicked = find(name, n);
		GameObject go = clicked;
		while(go != null && go.GetComponent<Button>() == null && go.GetComponent<Toggle>() == null) {
			go = go.transform.parent == null ? null : go.transform.parent.gameObject;
		}
		if(clicked == null) {
			Engine.guiClick = name;
		} else if(go == null) {
			clicked.SendMessage("OnClick");
		} else if(go.GetComponent<Button>() != null) {
			go.GetComponent<Button>().onClick.Invoke();
		} else {
			go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn;
		}
		Engine.frames(1);
		if(Engine.guiClick != null) {
			Engine.guiClick = null;
			Console.WriteLine("nothing to click named " + name);
		}
	}

	//What a player sees: the active objects, but for those faded out, with their texts and values
	static void show(GameObject go, int depth) {
		AlphaCollector alpha = go.GetComponent<AlphaCollector>();
		if(!go.activeSelf || alpha != null && alpha.alpha == 0f) {
			return;
		}
		string line = new string(' ', depth * 2) + go.name;
		if(go.GetComponent<Text>() != null) line += " \"" + go.GetComponent<Text>().text + "\"";
		if(go.GetComponent<Image>() != null && go.GetComponent<Image>().sprite != null) line += " [" + go.GetComponent<Image>().sprite.name + "]";
		if(go.GetComponent<Toggle>() != null) line += go.GetComponent<Toggle>().isOn ? " [on]" : " [off]";
		if(go.GetComponent<Slider>() != null) line += " = " + go.GetComponent<Slider>().value.ToString("0.00", CultureInfo.InvariantCulture);
		if(go.GetComponent<VehicleController>() != null) line += " at " + go.transform.position;
		Console.WriteLine(line);
		foreach(Transform child in go.transform) {
			show(child.gameObject, depth + 1);
		}
	}
}
