using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts level 0 with the start's own builder and plays it through the stand-in's keys
/// and frames; the console (sounds, particles, errors) is kept in Output.
/// </summary>
public abstract class Partita {
	StringWriter output = new StringWriter();

	protected Partita() {
		Console.SetOut(output);
		// The layer matrix is the engine's, kept across loads: a test that ended in a blink leaves 8/9 off.
		Physics.IgnoreLayerCollision(8, 9, false);
		Engine.builder = Livello.Costruisci;
		Application.LoadLevel(0);
		Wait(0);
	}

	protected string Output { get { return output.ToString(); } }
	protected static GameObject Player { get { return GameObject.Find("Player"); } }
	protected static CharacterCon Con { get { return Get<CharacterCon>("Player"); } }
	protected static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T).Name); }
	protected static void Press(KeyCode key, float seconds = 0) { Engine.Play(key, seconds); }
	protected static void Wait(float seconds) { Engine.Play(null, seconds); }
	protected static void Move(GameObject go, float x, float y = 0) { go.transform.position = new Vector3(x, y, 0); }
	protected static Vector3 Velocity(string name) { return GameObject.Find(name).rigidbody.velocity; }

	/// <summary>How many active objects of that name the screen lists.</summary>
	protected static int Count(string name) {
		return Regex.Matches(Engine.Screen(), "^" + Regex.Escape(name) + " \\(", RegexOptions.Multiline).Count;
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y, float yaw = 0) {
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, yaw, 0));
	}

	/// <summary>Shot three's prefab, which holds the player's explosions.</summary>
	protected static fuoco3 Shot3 { get { return (fuoco3)Con.fuoco3prefab.GetComponent("fuoco3"); } }
}
