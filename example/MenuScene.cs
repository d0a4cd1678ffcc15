// Does Unity's part for the main-menu scene, in place of the scene file: it builds the objects that the scripts
// look up or that carry a component, and nothing else, then starts them.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		// This clears the objects, pending Invoke calls, game time and quit flag of any earlier
		// build. Without it, the old "UI Root" would stay first in Engine.roots, where
		// GameObject.Find would keep matching it.
		Engine.Reset();
		GameObject root = new GameObject("UI Root");
		GameObject mainMenu = Add(root, "MainMenu");
		GameObject buttons = Add(mainMenu, "Butons_MainMenu");
		GameObject current = Sprite(buttons, "Button_Current", "play");
		current.AddComponent<Animation>();
		// There are six detail sprites, Detail_1 to Detail_6, and only Detail_2 starts enabled.
		for (int i = 1; i < 7; i++)
			Sprite(current, "Detail_" + i, "").GetComponent<UISprite>().enabled = i == 2;
		Sprite(buttons, "Button_Prev", "About us");
		Sprite(buttons, "Button_Next", "Sound On");
		UISprite sound = Sprite(mainMenu, "Sound", "Sound On").GetComponent<UISprite>();
		Add(root, "AboutMenu");
		GameObject achieMenu = Add(root, "Achievment");
		Add(achieMenu, "Detail").AddComponent<UILabel>();
		// There are sixteen entries, the count that Controller_AchieManager walks. Each Achieve_N
		// gets a Background child, the overlay that is hidden once N is earned.
		for (int i = 1; i <= 16; i++)
			Add(achieMenu, "Achieve_" + i + "/Background");
		GameObject licenseMenu = Add(root, "LicenseMenu");
		for (int i = 1; i <= 9; i++)
			Add(licenseMenu, "Lic_" + i + "/Background");
		// This creates HelpMenu on the way and keeps the inner TickMark, which is handed to the
		// menu controller below.
		GameObject tickMark = Add(root, "HelpMenu/TickMark");
		Add(root, "LoadingMenu");
		Add(root, "ExitPrompt");
		Add(root, "privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar").AddComponent<UIScrollBar>();
		GameObject messageCentre = Add(root, "MessageCentre");
		foreach (string name in new[] { "Sprite_MidMessage", "Sprite_LowerMessage" })
		{
			GameObject message = Add(messageCentre, name);
			message.AddComponent<Animation>();
			Add(message, "message").AddComponent<UILabel>();
		}

		// The references are set before StartScene, so they are in place when the scripts' Awake
		// and Start run.
		Controller_MainMenu menu = new GameObject("Controller_MainMenu").AddComponent<Controller_MainMenu>();
		menu.sound = sound;
		menu.tickMark = tickMark;
		new GameObject("Controller_Message").AddComponent<Controller_Message>();
		GameObject staticValues = new GameObject("Controller_StaticValues");
		// The AudioSource must exist before StartScene, because Controller_StaticValues.Awake
		// plays gameObject.audio.
		staticValues.AddComponent<AudioSource>();
		staticValues.AddComponent<Controller_StaticValues>();
		staticValues.AddComponent<Controller_NonDestructible>();
		new GameObject("Controller_AchieManager").AddComponent<Controller_AchieManager>();
		new GameObject("gamelogic_engine").AddComponent<gamelogic_engine>();
		// This comes last so that every object already exists; for example, gamelogic_engine.Start
		// finds UI Root/ExitPrompt.
		Engine.StartScene();
	}

	// Adds a chain of new objects along a '/' path under parent, and returns the last.
	static GameObject Add(GameObject parent, string path)
	{
		// Each segment makes a new object, even where a child of that name already exists. For
		// "HelpMenu/TickMark" it makes HelpMenu, then TickMark under it, and returns TickMark.
		foreach (string name in path.Split('/'))
		{
			GameObject child = new GameObject(name);
			// Setting the parent takes the object out of Engine.roots, where its constructor put
			// it.
			child.transform.parent = parent.transform;
			parent = child;
		}
		return parent;
	}

	static GameObject Sprite(GameObject parent, string name, string spriteName)
	{
		GameObject child = Add(parent, name);
		child.AddComponent<UISprite>().spriteName = spriteName;
		return child;
	}
}
