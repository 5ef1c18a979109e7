using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as on a new phone: no saved prefs, nothing playing.
/// </summary>
public class Play {

	public Play () {
		PlayerPrefs.DeleteAll();
		Main.sington = null;
		AudioController.StopMusic();
		AudioController.effects.Clear();
		Input.acceleration = new Vector3(0, 0, 0);
		Host.Start();
	}

	protected static void Do (params string[] lines) {
		foreach(string line in lines)
			Assert.Equal("", Host.Do(line));
	}

	protected static T Get<T> (string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Transform At (string name) {
		return GameObject.Find(name).transform;
	}

	// A spawned bike, not the garage button of the same name.
	protected static GameObject Bike (string name) {
		return Engine.objects.FirstOrDefault(o => o.name == name && o.GetComponent<LANVOZACar>() != null);
	}

	protected static void ToLevels () {
		Do("wait 3", "tap World1 OnLevel", "wait 1.1");
	}

	protected static void ToGarage () {
		ToLevels();
		Do("tap SceneLevelCtrl OnGo", "wait 0.6");
	}

	protected static void ToRide () {
		ToGarage();
		Do("tap GarageCtrl OnGo", "wait 0.6");
	}
}
