// The host plays the engine: builds each scene as its scene file would, runs frames, turns lines into taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Holds the objects that have already been sent Start, so each one gets Start once per loaded
	/// level; Load empties it along with the scene list.
	/// </summary>
	static HashSet<GameObject> s_started = new();

	public static void Main()
	{
		// This only queues the level; the first Run(null) takes the load inside its frame loop and
		// builds the scene.
		Application.LoadLevel("Start");
		string line = null;
		do
		{
			// The first pass has no line, so it only runs frames and prints the first screen; the
			// loop stops once a handler calls Application.Quit or input runs out.
			Console.WriteLine(Run(line));
		} while (!Application.quitting && (line = Console.ReadLine()) != null);
	}

	// Acts, runs frames until nothing is pending, and tells what is shown.
	public static string Run(string line)
	{
		if (line != null && !Act(line)) { return "No " + line + " here."; }
		// Escape sets both keys; Frame clears downKey after the first Update pass, so GetKeyDown
		// is true for one frame while GetKey stays true for every frame of this line.
		Input.heldKey = Input.downKey = line == "Escape" ? KeyCode.Escape : KeyCode.None;
		// A frame that loaded a level returns true, so the new scene gets its own Start and Update
		// passes before the screen is read.
		while (Frame() || MonoBehaviour.Running.Count > 0)
		{
		}
		var texts = GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>());
		// Only Texts whose whole parent chain is active are shown, so an inactive dialog's texts
		// stay hidden; for example a locked second level button gives "SelectLevel | 1 | 2
		// (locked)".
		return Application.loadedLevelName + string.Concat(texts.Select(t => " | " + t.text + (Locked(t.transform.parent) ? " (locked)" : "")));
	}

	/// <summary>
	/// With no parent or no Button the chain gives null rather than false, so the item counts as
	/// unlocked.
	/// </summary>
	static bool Locked(Component c) => c?.GetComponent<Button>()?.interactable == false;

	static bool Act(string line)
	{
		if (line == "Escape") { return true; }
		if (line == "win" || line == "lose")
		{
			// This is not filtered by activeInHierarchy, so it also finds the dialog while it is
			// hidden; SetActive sends OnEnable only when the dialog was inactive.
			var dlg = GameObject.All.SelectMany(g => g.GetComponents<EndDlg>()).FirstOrDefault();
			if (dlg == null) { return false; }
			dlg.Success = line == "win";
			dlg.gameObject.SetActive(true);
			return true;
		}
		string[] words = line.Split(' ');
		// A line "Name N" picks the Nth active component that declares a public parameterless
		// Name, in scene order and then component order; N defaults to 1, and a bad or
		// out-of-range N makes Run answer "No ... here."
		var found = GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
			.Where(c => Handler(c, words[0]) != null).ToList();
		if (!int.TryParse(words.Length > 1 ? words[1] : "1", out int place) || place < 1 || place > found.Count) { return false; }
		// A locked target still counts as handled: nothing is called, but no "No ... here." answer
		// is given.
		if (!Locked(found[place - 1])) { Handler(found[place - 1], words[0]).Invoke(found[place - 1], null); }
		return true;
	}

	/// <summary>
	/// DeclaredOnly keeps inherited base-class methods from matching, and Type.EmptyTypes limits
	/// matches to methods without parameters.
	/// </summary>
	static MethodInfo Handler(Component c, string name) => c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);

	// Objects that a Start makes start in the same frame; a key is held for the line's frames.
	static bool Frame()
	{
		// Coroutines started during this frame's Start or Update are not in the snapshot, so their
		// second step comes next frame.
		var waiting = MonoBehaviour.Running.ToList();
		var all = GameObject.All;
		// The index loop reads the live list, so objects created by a Start are appended and
		// started in the same pass.
		for (int i = 0; i < all.Count; i++)
		{
			if (all[i].activeInHierarchy && s_started.Add(all[i])) { all[i].SendMessage("Start"); }
		}
		foreach (var go in all.Where(g => g.activeInHierarchy).ToList()) { go.SendMessage("Update"); }
		Input.downKey = KeyCode.None;
		foreach (var routine in waiting)
		{
			if (!routine.MoveNext()) { MonoBehaviour.Running.Remove(routine); }
		}
		string level = Application.TakeLoad();
		if (level != null) { Load(level); }
		return level != null;
	}

	static void Load(string level)
	{
		GameObject.All.Clear();
		s_started.Clear();
		switch (level)
		{
			case "Start":
				New<MainMenu>().m_soundText = New<Text>();
				break;
			case "SelectPart":
				// The prefab's 200 by 100 size is what Instantiate copies to each clone.
				var item = New<ActItem>();
				((RectTransform)item.transform).sizeDelta = new Vector2(200.0f, 100.0f);
				item.m_hader = Child(item);
				item.m_progress = Child(item);
				// The prefab and its children stay reachable through m_itemPref but are not in the
				// scene list, so they get no Start or Update and none of their texts are shown.
				GameObject.All.Clear(); // the prefab is not in the scene
				var acts = New<ActList>();
				acts.m_itemPref = item;
				acts.m_content = (RectTransform)new GameObject().transform;
				break;
			case "SelectLevel":
				var btn = New<SelectLevelBtn>();
				// A clone's Text is a child of this Button, so Run shows "(locked)" for it when
				// interactable is false.
				btn.gameObject.AddComponent<Button>();
				btn.m_text = Child(btn);
				GameObject.All.Clear();
				var levels = New<LevelList>();
				levels.gameObject.AddComponent<SelectLevel>();
				levels.m_btnPref = btn;
				levels.m_content = (RectTransform)new GameObject().transform;
				break;
			case "Loading":
				New<LoadingScreen>();
				break;
			case "MainPlayScene":
				var dlg = New<EndDlg>();
				dlg.mngr = New<BubbleManager>();
				dlg.m_successText = Child(dlg, "Level complete");
				dlg.m_fauledText = Child(dlg, "Level failed");
				// The dialog starts hidden until a win or lose line activates it.
				dlg.gameObject.SetActive(false);
				break;
		}
	}

	static T New<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	static Text Child(Component parent, string text = null)
	{
		Text child = New<Text>();
		child.transform.SetParent(parent.transform, false);
		child.text = text;
		return child;
	}
}
