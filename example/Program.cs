using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds level 0 and plays lines from standard input, "KEY [seconds]" to hold a key or
/// "seconds" to let time run, printing the screen after each line.
/// </summary>
public static class Program {
	public static void Main() {
		Engine.builder = Livello.Costruisci;
		Application.LoadLevel(0);
		Engine.Play(null, 0);
		Console.WriteLine(Engine.Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			float s = 0;
			KeyCode k;
			if (w.Length == 0) continue;
			if (float.TryParse(w[0], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) {
				Engine.Play(null, s);
			} else if (Enum.TryParse(w[0], true, out k) && (w.Length == 1 || float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s))) {
				Engine.Play(k, s);
			} else {
				Console.WriteLine("? KEY [seconds] (Q W E R Tab LeftArrow RightArrow) or seconds");
				continue;
			}
			Console.WriteLine(Engine.Screen());
		}
	}
}
