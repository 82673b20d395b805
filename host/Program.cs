using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part: starts the game in MainMenu, runs frames of 1/60 s and turns each line of
/// standard input into what a player does, until the input ends or the game quits.
/// </summary>
public static class Host
{
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	/// <summary>The store's answers and the unlocking they lead to: no button calls them.</summary>
	static readonly string[] NotButtons = { "OnPurchaseComplete", "OnPurchaseFailed", "UnLockEveryThing" };

	static Host ()
	{
		Engine.Scenes.AddRange (Scenes.Names);
		Engine.BuildScene = Scenes.Build;
	}

	public static void Main ()
	{
		Load ("MainMenu");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>Loads a scene as the game starts one, and runs its first frame.</summary>
	public static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Frames (1);
	}

	public static void Run (string line)
	{
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w [0]) {
			case "":
				return;
			case "click":
				string[] call = w [1].Split ('.');
				MonoBehaviour script = Script (call [0]);
				if (script.GetType ().GetMethod (call [1], BindingFlags.Public | BindingFlags.Instance) == null || NotButtons.Contains (call [1]))
					throw new ArgumentException ("no button calls " + w [1]);
				Engine.Send (script, call [1], w.Length > 2 ? int.Parse (w [2]) : (object)null);
				return;
			case "key":
				Engine.PressKey (Enum.Parse<KeyCode> (w [1]));
				Frames (1);
				return;
			case "wait":
				Frames ((int)Math.Round (double.Parse (w [1], CultureInfo.InvariantCulture) * 60));
				return;
			case "enter":
			case "stay":
			case "exit":
				Trigger (Script (w [1]), "OnTrigger" + char.ToUpper (w [0] [0]) + w [0].Substring (1), w [2]);
				return;
			case "drag":
				Engine.SetAxis ("Mouse X", float.Parse (w [1], CultureInfo.InvariantCulture));
				Engine.SetAxis ("Mouse Y", float.Parse (w [2], CultureInfo.InvariantCulture));
				Drag (EventTriggerType.Drag);
				return;
			case "enddrag":
				Drag (EventTriggerType.EndDrag);
				return;
			case "show":
				Show ();
				return;
			case "get":
				Console.WriteLine (w [1] + " = " + (Get (w [1]) ?? "null"));
				return;
			}
			throw new ArgumentException ("no such command");
		} catch (Exception e) {
			Console.WriteLine ("cannot read '" + line + "': " + e.Message);
		}
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.Quit; i++)
			Engine.Frame (1 / 60f);
	}

	/// <summary>A script of that class in the loaded scene.</summary>
	public static MonoBehaviour Script (string name)
	{
		MonoBehaviour script = Engine.Objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (b => b.GetType ().Name == name);
		return script ?? throw new ArgumentException ("no " + name + " in scene " + Engine.LoadedScene);
	}

	/// <summary>A member of a script, or a member of that member: "VehicleNitro.rb.velocity".</summary>
	public static object Get (string path)
	{
		string[] names = path.Split ('.');
		object value = Script (names [0]);
		foreach (string name in names.Skip (1)) {
			Type type = value.GetType ();
			FieldInfo field = type.GetField (name, Members);
			PropertyInfo property = type.GetProperty (name, Members);
			if (field == null && property == null)
				throw new ArgumentException (type.Name + " has no member " + name);
			value = field != null ? field.GetValue (value) : property.GetValue (value);
		}
		return value;
	}

	/// <summary>A contact with the scene's collider of that tag, or with a new one where the scene has none.</summary>
	static void Trigger (MonoBehaviour script, string message, string tag)
	{
		Collider other = Engine.Objects.Where (o => o.tag == tag).Select (o => o.GetComponent<Collider> ()).FirstOrDefault (c => c != null);
		if (other == null) {
			GameObject contact = new GameObject (tag) { tag = tag };
			other = contact.AddComponent<BoxCollider> ();
			contact.SetActive (false);
		}
		if (!other.enabled)
			Console.WriteLine ("no contact: the " + tag + " collider is off");
		else
			Engine.Send (script, message, other);
	}

	static void Drag (EventTriggerType type)
	{
		EventTrigger trigger = UnityEngine.Object.FindObjectOfType<EventTrigger> ();
		if (trigger == null)
			throw new ArgumentException ("no EventTrigger in scene " + Engine.LoadedScene);
		foreach (EventTrigger.Entry entry in trigger.triggers.Where (e => e.eventID == type).ToList ())
			entry.callback.Invoke (new PointerEventData ());
		Frames (1);
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.LoadedScene + ", timeScale " + Time.timeScale);
		foreach (GameObject o in Engine.Objects) {
			string[] notes = o.GetComponents<Component> ().Select (Note).Where (n => n != null).ToArray ();
			Console.WriteLine ("  " + o.name + (notes.Length > 0 ? ": " + string.Join (", ", notes) : ""));
		}
		Console.WriteLine ("prefs: " + string.Join (", ", Engine.Prefs.Select (p => p.Key + "=" + p.Value)));
	}

	/// <summary>What a player sees or hears of a component: a text, a sound playing, an image or light off.</summary>
	static string Note (Component c)
	{
		if (c is Text)
			return "\"" + ((Text)c).text + "\"";
		if (c is AudioSource)
			return ((AudioSource)c).isPlaying ? "playing" : null;
		if (c is Behaviour && !(c is MonoBehaviour) && !((Behaviour)c).enabled)
			return c.GetType ().Name + " off";
		return null;
	}
}
