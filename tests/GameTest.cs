using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts the example anew on empty PlayerPrefs, past the preloader, and plays it with the example's commands
public abstract class GameTest {

	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "parking-tests", Guid.NewGuid().ToString());
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Console.SetOut(log);
		UM_InAppPurchaseManager.Instance.paid = false;
		restart();
	}

	protected void restart() {
		Program.start(dataPath);
		play("frames 10");
	}

	protected static void play(params string[] commands) {
		foreach(string command in commands) {
			Program.run(command);
		}
	}

	protected static GameObject find(string name, int n = 1) => Program.find(name, n);
	protected static string text(string name, int n = 1) => find(name, n).GetComponent<Text>().text;
	protected static bool shows(GameObject go, string child) => go.GetComponentsInChildren<Transform>().Any(t => t.name == child);
	protected static DataManager data => DataManager.Instance;

	//From the title menu to the garage of pack 1's level
	protected static void toGarage(int level = 1) => play("click LevelSelectButton", "click PackButton 1", "frames 6", "click LevelButton " + level);

	//From the garage: starts the clock, idles, drives past the checkpoint onto the parking place and stays there
	protected static void winLevel(int idleFrames = 0) => play("click Play", "axis Vertical 0.001", "frames " + idleFrames, "axis Vertical 0.5", "frames 39", "axis Vertical 0", "frames 52");
}
