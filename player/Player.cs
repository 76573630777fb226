// The start: a console player that does the engine's host part. It opens "Splash", runs frames and
// takes a player's taps, keys and the car's contacts as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	const string PrefsFile = "playerprefs.txt";

	static void Main()
	{
		PlayerPrefs.Load(PrefsFile);
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
		PlayerPrefs.Save(PrefsFile);
	}

	public static void Start()
	{
		Application.productName = "Car Parking";
		Application.identifier = "com.example.carparking";
		Scenes.Register();
		Engine.Open("Splash");
		Run(1);
	}

	/// <summary>
	/// Runs the frames, and one more when the last loaded a scene, so that the screen shows it.
	/// </summary>
	static void Run(int frames)
	{
		bool loaded = false;
		for (int i = 0; i < frames; i++)
			loaded = Engine.Frame();
		if (loaded)
			Engine.Frame();
	}

	/// <summary>
	/// Runs one command. OBJECT may hold spaces: the last word is the method or the tag.
	/// </summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : string.Empty;
		float seconds;
		if (verb == "show" && w.Length == 1)
			Show();
		else if (line.Trim() == "key escape")
		{
			Engine.Press(KeyCode.Escape);
			Run(1);
		}
		else if (verb == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Run(Math.Max(1, (int)Math.Round(seconds / Engine.Step)));
		else if (new[] { "tap", "enter", "exit", "hit" }.Contains(verb) && w.Length > 2)
			Act(verb, string.Join(" ", w.Skip(1).Take(w.Length - 2)), w[w.Length - 1]);
		else
			Console.WriteLine("unknown command: " + line);
	}

	static void Act(string verb, string name, string last)
	{
		GameObject target = GameObject.Find(name);
		Collider other = verb == "tap" ? null : UnityEngine.Object.FindObjectsOfType<Collider>().FirstOrDefault(c => c.gameObject.CompareTag(last));
		GameObject button = verb == "tap" && Scenes.PressedThrough.TryGetValue(last, out string pressed) ? GameObject.Find(pressed) : null;
		if (!target)
			Console.WriteLine("no object named " + name);
		else if (button && !button.GetComponent<Button>().interactable)
			Console.WriteLine(button.name + " is off");
		else if (verb == "tap" && !target.SendMessage(last))
			Console.WriteLine(name + " has no " + last);
		else if (verb != "tap" && !other)
			Console.WriteLine("no collider tagged " + last);
		else
		{
			if (verb == "hit")
				target.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject });
			else if (verb != "tap")
				target.SendMessage(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
			Run(1);
		}
	}

	/// <summary>
	/// The scene's name and sky, then each live object with what its UI parts show, where it stands
	/// and turns, whether its body is frozen, and the car's engine torque, top speed and brake.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.ActiveScene + ", sky " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
		foreach (GameObject g in Engine.Objects)
		{
			string parts = g.activeSelf ? string.Empty : " (hidden)";
			Canvas canvas = g.GetComponent<Canvas>();
			Text text = g.GetComponent<Text>();
			Button button = g.GetComponent<Button>();
			Image image = g.GetComponent<Image>();
			Slider slider = g.GetComponent<Slider>();
			RawImage raw = g.GetComponent<RawImage>();
			Rigidbody body = g.GetComponent<Rigidbody>();
			RCC_CarControllerV3 car = g.GetComponent<RCC_CarControllerV3>();
			if (canvas) parts += canvas.enabled ? " open" : " closed";
			if (text) parts += " \"" + text.text + "\"";
			if (button) parts += button.interactable ? " on" : " off";
			if (image) parts += " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
			if (slider) parts += " value " + slider.value;
			if (raw && raw.texture) parts += " " + raw.texture.name;
			parts += Place(" at ", g.transform.position) + Place(" turned ", g.transform.rotation.eulerAngles);
			if (body && body.isKinematic) parts += " frozen";
			if (car) parts += " engineTorque " + car.engineTorque + " maxspeed " + car.maxspeed + " brake " + car.brake;
			Console.WriteLine(g.name + parts);
		}
	}

	/// <summary>
	/// The label and the vector, or nothing where the vector is zero.
	/// </summary>
	static string Place(string label, Vector3 v)
	{
		if (v.x == 0 && v.y == 0 && v.z == 0)
			return string.Empty;
		return label + "(" + string.Join(", ", new[] { v.x, v.y, v.z }.Select(f => f.ToString("0.##", CultureInfo.InvariantCulture))) + ")";
	}
}
