// The start: builds the menu scene, then runs the commands read one a line until the end of input or Application.Quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		MenuScene.Build();
		string line;
		// hasQuit is checked before each read, so Application.Quit ends the loop without reading
		// any further input.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// A line splits into at most three words. The third keeps the rest of the line, spaces
		// included, so "ShowLowerMessage Hello there" passes "Hello there".
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
		case "key":
			// The key counts as down for this one frame only; Engine.Frame clears it at the
			// frame's end.
			Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Engine.Frame();
			break;
		case "swipe":
			// A swipe is a press in one frame and a release in the next, moved sideways by the
			// argument: "swipe -300" releases at x 240.
			Input.mousePosition = new Vector3(540, 960, 0);
			Input.mouseDown = true;
			Engine.Frame();
			Input.mousePosition = new Vector3(540 + float.Parse(words[1], CultureInfo.InvariantCulture), 960, 0);
			Input.mouseUp = true;
			Engine.Frame();
			break;
		case "wait":
			// Each frame adds 0.02 s of game time, so "wait 0.4" runs about twenty frames; a quit
			// stops it early.
			for (float end = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture); Time.time < end && !Application.hasQuit; )
				Engine.Frame();
			break;
		case "show":
			foreach (GameObject root in Engine.roots)
				Show(root.transform, "");
			break;
		default:
			// What an NGUI button does: a message to the object, then one frame.
			GameObject target = GameObject.Find(words[0]);
			// Find returns only active objects, so a command to a hidden object is reported as
			// unknown.
			if (target == null || words.Length < 2)
			{
				Console.WriteLine("Unknown command: " + line);
				return;
			}
			target.SendMessage(words[1], words.Length > 2 ? words[2] : null);
			Engine.Frame();
			break;
		}
	}

	static void Show(Transform transform, string indent)
	{
		// An inactive object hides its whole subtree from the listing.
		if (!transform.gameObject.activeSelf)
			return;
		string line = indent + transform.gameObject.name;
		UISprite sprite = transform.GetComponent<UISprite>();
		if (sprite != null)
			line += " sprite '" + sprite.spriteName + "'" + (sprite.enabled ? "" : " disabled");
		UILabel label = transform.GetComponent<UILabel>();
		if (label != null)
			line += " label '" + label.text + "'";
		UIScrollBar scrollBar = transform.GetComponent<UIScrollBar>();
		if (scrollBar != null)
			line += " scroll " + scrollBar.value;
		Console.WriteLine(line);
		foreach (Transform child in transform)
			Show(child, indent + "  ");
	}
}
