/*
 * Turns each line of user input into one scene action. Run splits the line into a command, an
 * object path and an argument, and resolves the path with Find over Engine.Roots. It then calls
 * the target's components directly, the way the engine's event system would. Click and slide first
 * ask Refusal, and a refused control is reported instead of used. Click, drag, slide, type and
 * send end with one Engine.Frame so the scene reacts; wait, key escape, show and unknown lines
 * return before it. StartMain must run first so that roots exist.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start's commands: each hands the scene one of the user's actions, as the engine's input
/// would, then lets one frame run. What the game logs goes to the console.
/// </summary>
public static class Commands
{
	/// <summary>Builds the main scene, loads it and runs its first frame.</summary>
	public static void StartMain()
	{
		// The scene is built between Reset and Load, so Load sees every object BuildMain created,
		// and the first Frame comes only after Load.
		Engine.Reset();
		Scene.BuildMain();
		Engine.Load();
		Engine.Frame();
	}

	/// <summary>
	/// An object by its path from a root, active or not; "NAME[i]" picks the i-th child of that
	/// name, counting from 0, where several share it (the items of a list).
	/// </summary>
	public static GameObject Find(string path)
	{
		// The search starts at the roots. After each matched part it moves to that object's direct
		// children, so each part of a path such as "Canvas/MainMenu/Play" matches exactly one
		// level.
		var children = Engine.Roots.Select(g => g.transform);
		Transform found = null;
		foreach (string part in path.Split('/'))
		{
			int index = 0;
			string name = part;
			// bracket > 0 needs at least one name character before '['. Example: for
			// "ButtonEmpty[2]" the bracket is at 11, "2" parses to index 2 and the name becomes
			// "ButtonEmpty". For "[2]" or "A[x]" the whole part is the name, since TryParse's
			// failure leaves index at 0. A negative index acts as 0, because Skip ignores counts
			// below one.
			int bracket = part.LastIndexOf('[');
			if (bracket > 0 && part.EndsWith("]") && int.TryParse(part.Substring(bracket + 1, part.Length - bracket - 2), out index)) name = part.Substring(0, bracket);
			// Skip counts only siblings that share the name, in child order. Too few matches give
			// null, and the whole lookup returns null.
			found = children.Where(t => t.name == name).Skip(index).FirstOrDefault();
			if (found == null) return null;
			// Enumerating a Transform yields its direct children, which become the candidates for
			// the next part.
			children = found.Cast<Transform>();
		}
		return found.gameObject;
	}

	/// <summary>Hidden, or disabled by itself or by a canvas group above it.</summary>
	static string Refusal(GameObject g, Selectable s)
	{
		// Checks run in this order, so a control that is both hidden and disabled reports
		// "hidden". The canvas-group walk covers the control's own object and every ancestor up to
		// the root.
		if (!g.activeInHierarchy) return "hidden";
		if (!s.enabled || !s.interactable) return "disabled";
		for (Transform t = g.transform; t != null; t = t.parent)
		{
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group != null && !group.interactable) return "disabled";
		}
		return null;
	}

	/// <summary>
	/// The line splits into at most three words, so the third keeps its spaces: "type Canvas/Input
	/// hello world" gives the argument "hello world". A blank line does nothing.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string command = words[0];
		// A bare "wait" falls through to the path lookup and is reported as an unknown command.
		if (command == "wait" && words.Length > 1)
		{
			// Seconds parse with the invariant culture, so "0.5" is read the same on any machine
			// locale.
			if (float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
			else Console.WriteLine("Not a number of seconds: " + words[1]);
			return;
		}
		// Escape needs no target, so it is handled before the path lookup, and it returns before
		// the frame at the end of Run. Any other key name falls through and is looked up as an
		// object path.
		if (command == "key" && words.Length > 1 && words[1] == "escape")
		{
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			Engine.Frame();
			return;
		}
		// With only one word the line is reported as an unknown command; with a path that matches
		// nothing, the path is reported.
		GameObject target = words.Length > 1 ? Find(words[1]) : null;
		if (target == null)
		{
			Console.WriteLine(words.Length > 1 ? "No object at " + words[1] : "Unknown command: " + line);
			return;
		}
		string argument = words.Length > 2 ? words[2] : null;
		// An exception from a handler is logged here instead of ending the command loop, and the
		// frame at the end of Run still runs. Examples are an unparsable number, or a null
		// argument given to float.Parse.
		try
		{
			switch (command)
			{
				// show prints the subtree and returns without running a frame, so it does not
				// advance the scene.
				case "show":
					Show(target.transform, 0);
					return;
				case "click":
					Click(target);
					break;
				case "drag":
					Drag(target, float.Parse(argument, CultureInfo.InvariantCulture));
					break;
				case "slide":
					Slider slider = target.GetComponent<Slider>();
					string refusal = Refusal(target, slider);
					if (refusal != null) Console.WriteLine("Refused: " + words[1] + " is " + refusal);
					else slider.value = float.Parse(argument, CultureInfo.InvariantCulture);
					break;
				case "type":
					target.GetComponent<InputField>().text = argument ?? string.Empty;
					break;
				case "send":
					// The argument splits once more. The first word is the message name and the
					// rest, if any, is its single string parameter: "send Aplikacija SetBackGround
					// 2" calls SetBackGround with "2".
					string[] message = (argument ?? string.Empty).Split(new[] { ' ' }, 2);
					// The InAppPurchased message is never forwarded from the console.
					if (message[0] == "InAppPurchased") Console.WriteLine("Refused: the store's purchase answer is not sent from here");
					else target.SendMessage(message[0], message.Length > 1 ? message[1] : null);
					break;
				default:
					Console.WriteLine("Unknown command: " + line);
					return;
			}
		}
		catch (Exception e)
		{
			// The inner exception is logged when the caught one is a TargetInvocationException, so
			// the log names the handler's own failure.
			Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			Debug.LogError(inner.GetType().Name + ": " + inner.Message);
		}
		Engine.Frame();
	}

	/// <summary>
	/// Only a Button can be clicked. The pointer-down and pointer-up handlers on the target run
	/// before onClick, so they see the press first. onClick then calls its listeners, including the
	/// persistent ones that Scene adds.
	/// </summary>
	static void Click(GameObject target)
	{
		Button button = target.GetComponent<Button>();
		string refusal = button == null ? "not a button" : Refusal(target, button);
		if (refusal != null)
		{
			Console.WriteLine("Refused: " + target.name + " is " + refusal);
			return;
		}
		var pointer = new PointerEventData();
		foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(pointer);
		foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(pointer);
		button.onClick.Invoke();
	}

	/// <summary>
	/// dx becomes the horizontal delta of a single drag step. Begin and end handlers are called
	/// through their interfaces, while OnDrag goes by SendMessage to whatever component on the
	/// target has that method.
	/// </summary>
	static void Drag(GameObject target, float dx)
	{
		var pointer = new PointerEventData { delta = new Vector2(dx, 0f), dragging = true };
		foreach (IBeginDragHandler h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(pointer);
		target.SendMessage("OnDrag", pointer);
		foreach (IEndDragHandler h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(pointer);
	}

	/// <summary>
	/// Prints one line per object, indented two spaces per level of depth, then recurses into the
	/// children in order. Scale and rotation are added only when they differ from 1 and 0.
	/// </summary>
	static void Show(Transform t, int depth)
	{
		var line = new StringBuilder(new string(' ', depth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		if (t.localScale.x != 1f || t.localScale.y != 1f || t.localScale.z != 1f) line.Append(" scale=" + t.localScale);
		if (t.localEulerAngles.x != 0f || t.localEulerAngles.y != 0f || t.localEulerAngles.z != 0f) line.Append(" rotation=" + t.localEulerAngles);
		foreach (Component c in t.gameObject.GetComponents<Component>())
		{
			// The first matching case wins. A disabled Slider prints only " disabled", because the
			// Selectable case comes before the Slider case; an enabled one prints its value and
			// range.
			switch (c)
			{
				case Text text: line.Append(" text=\"" + text.text + "\" font=" + text.font?.name); break;
				case Image image: line.Append(" image=" + (image.enabled ? "" : "off,") + image.color + (image.sprite ? " sprite=" + image.sprite.name + "(" + image.sprite.rect.width + "x" + image.sprite.rect.height + ")" : "")); break;
				case Selectable s when !s.enabled || !s.interactable: line.Append(" disabled"); break;
				case Slider slider: line.Append(" slider=" + slider.value + " (" + slider.minValue + ".." + slider.maxValue + ")"); break;
				case InputField field: line.Append(" input=\"" + field.text + "\""); break;
				case CanvasGroup group: line.Append(" group=" + group.alpha + (group.interactable ? "" : ",off")); break;
				case GUIText gui: line.Append(" guitext=\"" + gui.text + "\" " + gui.material.color); break;
				case TextMesh mesh: line.Append(" textmesh=\"" + mesh.text + "\""); break;
				case Renderer r:
					if (!r.enabled) line.Append(" renderer=off");
					// Each shared material lists its colour properties and then its texture
					// properties with texture names.
					foreach (Material m in r.sharedMaterials) line.Append(" [" + m.name + string.Concat(m.colors.Select(p => " " + p.Key + "=" + p.Value)) + string.Concat(m.textures.Select(p => " " + p.Key + "=" + p.Value?.name)) + "]");
					if (r is SkinnedMeshRenderer sk && sk.weights.Count > 0) line.Append(" blend={" + string.Join(", ", sk.weights.Select(p => p.Key + ":" + p.Value)) + "}");
					break;
				case Animator a:
					line.Append(" animator{" + string.Join(", ", a.parameters.Select(p => p.Key + "=" + p.Value)) + "}");
					if (a.ikWeights.Count > 0) line.Append(" ik{" + string.Join(", ", a.ikWeights.Select(p => p.Key.Item1 + (p.Key.Item2 ? ".position=" : ".rotation=") + p.Value)) + "}");
					break;
			}
		}
		Console.WriteLine(line);
		foreach (Transform child in t) Show(child, depth + 1);
	}
}
