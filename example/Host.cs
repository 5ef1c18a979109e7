/*
 * Drives the game from text commands. Main calls Start, then passes each line read from standard
 * input to Do and prints its reply until input ends. Do runs frames, fakes touches, tilt, triggers
 * and collisions by sending messages to objects found by name, or prints state. Any failure, from
 * a missing word to an unknown object, comes back as a message line, so the loop keeps running.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: starts the game, runs frames and takes typed touches and collisions.
/// </summary>
public static class Host {

	public static void Start () {
		// Register must fill the scene table first, since LoadLevel looks the name up in it.
		Scenes.Register();
		Application.LoadLevel("GameInit");
	}

	public static string Do (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
			return "";
		try {
			switch(w[0]) {
			case "wait":
				// Seconds become 60 Hz frames, rounded: wait 0.5 runs 30 frames, and wait 0.01
				// runs one.
				for(int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--)
					Engine.Frame(1 / 60f);
				return "";
			case "tap":
			case "press":
				GameObject target = Find(w[1]);
				// Touches are refused only while a UI manager exists and is switched off.
				if(tk2dUIManager.Instance && !tk2dUIManager.Instance.gameObject.activeSelf)
					return "UI touches are off\n";
				if(w[0] == "tap")
					target.SendMessage(w[2]);
				else
					target.GetComponent<tk2dButton>().Press();
				return "";
			case "tilt":
				Input.acceleration = new Vector3(Number(w[1]), 0, 0);
				return "";
			case "enter":
				Find(w[1]).SendMessage("OnTriggerEnter2D", Find(w[2]).GetComponent<Collider2D>());
				return "";
			case "exit":
				Find(w[1]).SendMessage("OnTriggerExit2D", Find(w[2]).GetComponent<Collider2D>());
				return "";
			case "crash":
				Find(w[1]).SendMessage("OnCollisionEnter2D", new Collision2D { collider = Find(w[2]).GetComponent<Collider2D>() });
				return "";
			case "show":
				return w.Length > 1 ? Show(Find(w[1])) : "scene " + Application.loadedLevelName + "\nmusic " + AudioController.music
					+ "\neffects " + string.Join(", ", AudioController.effects) + "\nobjects " + string.Join(", ", Engine.objects) + "\n";
			}
			return "unknown command " + w[0] + "\n";
		} catch(Exception e) {
			// Methods reached by SendMessage run through reflection, which wraps their exceptions,
			// so the inner message is the useful one.
			return (e.InnerException ?? e).Message + "\n";
		}
	}

	static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Find (string name) { return GameObject.Find(name) ?? throw new ArgumentException("no object " + name); }

	static string Show (GameObject o) {
		Transform t = o.transform;
		string s = o.name + " active " + o.activeSelf + " position " + t.position + " localPosition " + t.localPosition + " localScale " + t.localScale + "\n";
		foreach(Component c in o.GetComponents<Component>())
			foreach(MemberInfo m in c.GetType().GetMembers().Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component))) {
				if(m is FieldInfo f)
					s += c.GetType().Name + "." + m.Name + " = " + Text(f.GetValue(c)) + "\n";
				if(m is PropertyInfo p)
					s += c.GetType().Name + "." + m.Name + " = " + Text(p.GetValue(c)) + "\n";
			}
		return s;
	}

	static string Text (object v) {
		return v is Array a ? "[" + string.Join(", ", a.Cast<object>()) + "]" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	static void Main () {
		Start();
		string line;
		while((line = Console.ReadLine()) != null)
			Console.Write(Do(line));
	}
}
