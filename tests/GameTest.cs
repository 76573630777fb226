using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and empty PlayerPrefs, in the menu that the start opens,
/// and drives the game as a player does, through the start's commands.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter said = new StringWriter();
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		Console.SetOut(said);
		Console.SetError(Log);
		Player.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	/// <summary>
	/// What the player saw or heard outside the screen since the last call.
	/// </summary>
	protected string Said()
	{
		string text = said.ToString();
		said.GetStringBuilder().Clear();
		return text;
	}

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	protected static int Count(string text, string part) { return text.Split(part).Length - 1; }

	/// <summary>
	/// As for a player who has finished the levels before it: the menu opens again with the level
	/// button on.
	/// </summary>
	protected static void Unlock(int level)
	{
		PlayerPrefs.SetInt("LVL_COMPLETED", level);
		Engine.Open("Splash");
		Do("wait 0.02");
	}

	/// <summary>
	/// The level from the menu, unlocked first where it is locked.
	/// </summary>
	protected static void Play(int level)
	{
		if (level > Pref("LVL_COMPLETED"))
			Unlock(level);
		Do("tap Main Camera BT_Level_" + level, "wait 2.1");
	}

	/// <summary>
	/// All four wheels into the bay, then the five-second count and the complete panel.
	/// </summary>
	protected static void Park()
	{
		Do("enter Parking_Bay FL_WHEEL", "enter Parking_Bay FR_WHEEL", "enter Parking_Bay RL_WHEEL", "enter Parking_Bay RR_WHEEL", "wait 5.2");
	}
}
