// The example host: does Unity's part. It loads the game's scenes (Scenes.cs), reads one command a line,
// runs the frames, and prints each object whose state changed, and the level when one loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Set by the build callback; Run clears it first, so a non-null value afterwards means the
	/// command loaded a level.
	/// </summary>
	static int? loaded;

	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line).ForEach(Console.WriteLine);
	}

	// Starts at level 0, the main menu.
	public static void Start() {
		// This must be assigned before Engine.Load, which calls build.
		Engine.build = level => {
			Scenes.Build(level);
			loaded = level;
		};
		Engine.Load(0);
	}

	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	public static List<string> Run(string line) {
		var before = Engine.objects.ToDictionary(o => o, State);
		loaded = null;
		// Splitting drops empty entries, so a blank line gives no words and does nothing.
		string problem = Command(line, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		if (problem != null)
			return new List<string> { problem };
		// After a load only the level is reported, since the objects being compared are gone.
		if (loaded != null)
			return new List<string> { $"level {loaded}" };
		// Objects made during the command are not in the snapshot, so they are not printed.
		var output = Engine.objects.Where(o => before.TryGetValue(o, out var was) && was != State(o)).Select(o => $"{o.name}: {State(o)}").ToList();
		output.AddRange(before.Keys.Where(o => !Engine.objects.Contains(o)).Select(o => $"{o.name}: gone"));
		return output;
	}

	// Runs one command; returns what is wrong with it, if anything.
	static string Command(string line, string[] words) {
		var player = Find("Player");
		// These are the words after the command, but an event's last word is its message: "event
		// Big Door Open" names "Big Door" and sends "Open".
		string name = string.Join(" ", words.Skip(1).Take(words.Length - (words.FirstOrDefault() == "event" ? 2 : 1)));
		var target = Find(name);
		// Case order matters: an event with fewer than three words counts as unknown before any
		// name check, and a missing target is reported before a missing Player.
		switch (words.FirstOrDefault()) {
		case null:
			return null;
		case "click" when words.Length == 3 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y):
			Engine.Frame(null, new Vector3(x, y, 0));
			return null;
		case "event" when words.Length < 3:
			goto default;
		case "touch" or "leave" or "event" when target == null:
			return $"no {name} here";
		case "event":
			Engine.Send(target, words[words.Length - 1]);
			return null;
		case "touch" or "leave" when player == null:
			return "no Player here";
		case "touch" or "leave":
			// Touch and Leave only queue the contact; the frame below delivers it.
			string why = words[0] == "touch" ? Engine.Touch(player, target) : Engine.Leave(player, target);
			if (why != null)
				return $"{name}: {why}";
			Engine.Frame();
			return null;
		// A KeyCode name with an optional count: "Space 3" holds Space for three frames, then one
		// frame without it releases the key; a count of 0 or less gives only that release frame.
		case var key when Enum.GetNames<KeyCode>().Contains(key) && (words.Length == 1 || words.Length == 2 && int.TryParse(words[1], out _)):
			for (int i = words.Length == 2 ? int.Parse(words[1]) : 1; i > 0; i--)
				Engine.Frame(new[] { Enum.Parse<KeyCode>(key) });
			Engine.Frame();
			return null;
		default:
			return $"unknown command: {line}";
		}
	}

	/// <summary>
	/// Shown or hidden comes first, then one part per component in the order they were added;
	/// scripts and unlisted types add nothing, e.g. "shown at (0, 0, 0) scale (1, 1, 1) solid".
	/// </summary>
	static string State(GameObject o) => string.Join(" ", o.GetComponents<Component>().Select(c => c switch {
		Transform t => $"at {t.position} scale {t.localScale}",
		Collider2D c2 => !c2.enabled ? "off" : c2.isTrigger ? "trigger" : "solid",
		Rigidbody2D r => $"velocity {r.velocity}" + (r.isKinematic ? " kinematic" : " dynamic"),
		Animator a => string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}")),
		Animation a => a.enabled ? "animation on" : "animation off",
		AudioSource s => s.isPlaying ? "playing" : "silent",
		TextMesh t => $"'{t.text}'",
		SpriteRenderer s => $"sprite {(s.sprite == null ? "none" : s.sprite.name)}",
		_ => null
	}).Where(s => s != null).Prepend(o.activeSelf ? "shown" : "hidden"));
}
