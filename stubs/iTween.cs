// Small working replacement for the iTween plug-in: only the named, looping position shake that the
// game's cameras use.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween {

	public enum LoopType { loop }

	class Shake {
		public GameObject target;
		public Vector3 origin;
		public float x, y, time, elapsed;
		public bool loop;
		public string name;
	}

	static List<Shake> shakes = new List<Shake>();
	static System.Random random = new System.Random();

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Shakes localPosition by a random offset up to x and y around where it stood.
	public static void ShakePosition (GameObject target, Hashtable args) {
		shakes.Add(new Shake { target = target, origin = target.transform.localPosition, x = Convert.ToSingle(args["x"]), y = Convert.ToSingle(args["y"]),
			time = Convert.ToSingle(args["time"]), loop = args["looptype"] is LoopType, name = (string)args["name"] });
	}

	// Leaves the object where the last shake put it.
	public static void StopByName (string name) {
		shakes.RemoveAll(s => s.name == name);
	}

	internal static void Update (float deltaTime) {
		shakes.RemoveAll(s => !s.target);
		foreach(Shake s in shakes.ToArray()) {
			s.elapsed += deltaTime;
			if(s.elapsed >= s.time && !s.loop) {
				s.target.transform.localPosition = s.origin;
				shakes.Remove(s);
				continue;
			}
			s.elapsed %= s.time;
			s.target.transform.localPosition = s.origin + new Vector3(s.x * (float)(random.NextDouble() * 2 - 1), s.y * (float)(random.NextDouble() * 2 - 1), 0);
		}
	}
}
