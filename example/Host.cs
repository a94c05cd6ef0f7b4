// Example host, part 2: does Unity's part for the game. It opens the main menu, then runs the
// commands read from standard input, one a line (see README): wait, click, tap, show, prefs.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return;
		string name = words.Length > 1 ? words [1] : "";
		GameObject target = GameObject.Find (name);
		if (words [0] == "wait")
			for (int frames = (int)Math.Round (float.Parse (name, CultureInfo.InvariantCulture) / 0.02f); frames > 0; frames--)
				Engine.Frame (0.02f);
		else if (words [0] == "click" && words.Length > 2)
			Click (target, name, words [2], words.Length > 3 ? words [3] : null);
		else if (words [0] == "tap" && target)
			Engine.Tap (target);
		else if (words [0] == "tap")
			Console.WriteLine ("no active object " + name);
		else if (words [0] == "show")
			Show (string.Join (" ", words.Skip (1)));
		else if (words [0] == "prefs")
			foreach (var pref in PlayerPrefs.values)
				Console.WriteLine (pref.Key + " = " + pref.Value);
		else
			Console.WriteLine ("unknown command: " + line);
	}

	// What a UI button's On Click does: the public method on the active object's component that has it.
	static void Click (GameObject target, string name, string method, string arg)
	{
		MonoBehaviour component = target ? target.GetComponents<MonoBehaviour> ().FirstOrDefault (c => c.GetType ().GetMethod (method) != null) : null;
		if (!component) {
			Console.WriteLine ("no active object " + name + " with a method " + method);
			return;
		}
		MethodInfo m = component.GetType ().GetMethod (method);
		try {
			object[] args = m.GetParameters ().Select (p => p.ParameterType == typeof(GameObject) ? GameObject.Find (arg) : Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			if (m.Invoke (component, args) is IEnumerator routine)
				component.StartCoroutine (routine);
		} catch (Exception e) {
			Console.WriteLine ((e as TargetInvocationException)?.InnerException ?? e);
		}
	}

	static void Show (string name)
	{
		GameObject o = Engine.objects.FirstOrDefault (x => x.name == name);
		if (!o) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Text text = o.GetComponent<Text> ();
		Slider slider = o.GetComponent<Slider> ();
		Image image = o.GetComponent<Image> ();
		RawImage raw = o.GetComponent<RawImage> ();
		Console.WriteLine (name + ": " + (o.activeInHierarchy ? "active" : "inactive") + " at " + o.transform.position
			+ (text ? ", text \"" + text.text + "\"" : "") + (slider ? ", value " + slider.value : "")
			+ (image ? ", sprite " + image.sprite : "") + (raw ? ", texture " + raw.texture : "")
			+ ", active children: " + string.Join (", ", o.transform.Cast<Transform> ().Where (c => c.gameObject.activeSelf).Select (c => c.name)));
	}
}
