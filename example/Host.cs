/*
 * What Unity does around the scripts: it builds each scene when it loads (Scenes), taps buttons,
 * holds the fire button and lists what is on the screen. The builders' helpers are here too: each
 * scene makes its objects under one inactive root, sets the Inspector's values and then switches
 * the root on, so that Awake sees the fields set as a scene file would leave them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	// What a held button does on press and on release (the fire button).
	public static Dictionary<string, UnityAction[]> Holds = new Dictionary<string, UnityAction[]>();

	public static void Start(string first = "Splash")
	{
		Engine.Reset();
		Holds.Clear();
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine("scene: " + scene.name);
			Holds.Clear();
			Scenes.Build(scene.name);
		};
		SceneManager.LoadScene(first);
		Engine.Step();
	}

	static List<Button> Tappable()
	{
		return UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.interactable).ToList();
	}

	static string Label(List<Button> buttons, Button button)
	{
		List<Button> same = buttons.Where(b => b.name == button.name).ToList();
		int index = same.IndexOf(button);
		return index == 0 ? button.name : button.name + "#" + (index + 1);
	}

	public static Button Find(string label)
	{
		List<Button> buttons = Tappable();
		return buttons.FirstOrDefault(b => Label(buttons, b) == label);
	}

	public static void Click(string label)
	{
		Button button = Find(label);
		if (button == null) {
			Console.WriteLine("no button " + label);
			return;
		}
		button.onClick.Invoke();
	}

	public static void Hold(string label, float seconds)
	{
		UnityAction[] hold;
		if (Find(label) == null || !Holds.TryGetValue(label, out hold)) {
			Console.WriteLine("no button to hold " + label);
			return;
		}
		hold[0]();
		Engine.Run(seconds);
		hold[1]();
	}

	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene: " + SceneManager.GetActiveScene().name);
		List<Button> buttons = Tappable();
		text.AppendLine("buttons: " + string.Join(", ", buttons.Select(b => Label(buttons, b))));
		foreach (Text shown in UnityEngine.Object.FindObjectsOfType<Text>()) {
			if (!string.IsNullOrEmpty(shown.text)) {
				text.AppendLine("  " + shown.name + ": " + shown.text);
			}
		}
		return text.ToString();
	}

	// Builder helpers.

	public static GameObject Obj(string name, GameObject parent, string tag = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
		}
		if (tag != null) {
			go.tag = tag;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Prefab(string name)
	{
		return Engine.Prefab(name);
	}

	public static Button Btn(GameObject parent, string name, UnityAction onClick)
	{
		Button button = Obj(name, parent).AddComponent<Button>();
		if (onClick != null) {
			button.onClick.AddListener(onClick);
		}
		return button;
	}

	public static Text Txt(GameObject parent, string name, string value = "")
	{
		Text text = Obj(name, parent).AddComponent<Text>();
		text.text = value;
		return text;
	}

	public static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	// Placeholder clips: Idle first, the state a unit starts in; a death ends in
	// DestroyObjectPlayer and a hurt in HurtingQe, as the units' animation events do.
	public static Animator Clips(GameObject go)
	{
		Animator anim = go.AddComponent<Animator>();
		anim.AddClip("Idle", 1f);
		anim.AddClip("Die1", 1f, new AnimationEvent { functionName = "DestroyObjectPlayer", time = 1f });
		anim.AddClip("Die2", 1f, new AnimationEvent { functionName = "DestroyObjectPlayer", time = 1f });
		anim.AddClip("Hurt2", 0.3f, new AnimationEvent { functionName = "HurtingQe", time = 0.3f });
		return anim;
	}

	// Gives every unset GameObject, Text, Image and Button field (and array slot) that the
	// Inspector would show a blank placeholder under the component's object.
	public static T Fill<T>(T component) where T : Component
	{
		GameObject owner = component.gameObject;
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) {
				continue;
			}
			if (field.FieldType == typeof(GameObject[])) {
				GameObject[] slots = (GameObject[])field.GetValue(component);
				for (int i = 0; slots != null && i < slots.Length; i++) {
					if (slots[i] == null) {
						slots[i] = Blank(field.Name + i, owner);
					}
				}
			} else if (field.GetValue(component) == null) {
				if (field.FieldType == typeof(GameObject)) {
					field.SetValue(component, Blank(field.Name, owner));
				} else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(Button)) {
					field.SetValue(component, Obj(field.Name, owner).AddComponent(field.FieldType));
				}
			}
		}
		return component;
	}

	static GameObject Blank(string name, GameObject owner)
	{
		GameObject go = Obj(name, owner);
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}
}
