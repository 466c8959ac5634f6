using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays scenes through the example's host as the program does, each test from cleared PlayerPrefs, objects and statics.
public class Player {
	protected StringWriter output = new StringWriter();
	protected static readonly string www = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/www"));
	protected static readonly int[] wheel_rewards = { 3000, 1000, 2000, 1500, 4000, 250, 500, 1750, 1000000, 750, 1250, 2500, 3000 };

	public Player () {
		PlayerPrefs.DeleteAll();
		GameObject.all.Clear();
		Engine.loading = null;
		rullrec.inapp_success = false;
		rullrec.temp_value = "0";
		MoreGameProcessor.game_list = new GameInfo[0];
		MoreGameProcessor.bigsale = "0";
		Console.SetOut(output);
	}

	protected void Start (string scene, params string[] commands) {
		Host.Start(scene);
		Do(commands);
	}

	// The Lobby with today's daily bonus taken and the hourly one an hour away unless the test set it.
	protected void InLobby (params string[] commands) {
		PlayerPrefs.SetInt("DallyTime", (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay));
		if (!PlayerPrefs.HasKey("BonusTime1")) PlayerPrefs.SetString("BonusTime1", DateTime.Now.AddHours(1).Ticks.ToString());
		Start("Lobby", "wait 0.2");
		Do(commands);
	}

	protected void Do (params string[] commands) {
		foreach (var c in commands) Host.Do(c);
	}

	protected static string Text (string name) {
		return (GameObject.Find(name) ?? Host.Any(name)).GetComponent<TextMesh>().text;
	}

	protected static bool Shown (string name) { return GameObject.Find(name) != null; }
	protected static float Coins { get { return PlayerPrefs.GetFloat("Coins"); } }
	protected bool Said (string what) { return output.ToString().Contains(what); }

	// Plays red until a loss shows the replay popup; returns the last value before it.
	protected string Lose () {
		var last = Text("gemble_value");
		while (true) {
			Do("tap red");
			if (Text("gemble_value") == "0") break;
			last = Text("gemble_value");
			Do("wait 2.1");
		}
		Do("wait 2.1");
		return last;
	}
}
