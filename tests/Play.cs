using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host afresh, as a player starting the game, and reads what it prints.
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Start();
	}

	protected static void Start()
	{
		newcar.car = 0;
		newcar.next = newcar.prev = false;
		Host.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Command(command);
	}

	protected static void ToMainMenu() { Do("click StartButton", "frames 2"); }
	protected static GameObject Obj(string name) { return Engine.Find(name, false); }
	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }
	protected static string Label(string name) { return Obj(name).GetComponent<UILabel>().text; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected string[] Printed(string start) { return output.ToString().Split('\n').Where(l => l.StartsWith(start)).ToArray(); }
}
