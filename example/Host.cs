/*
 * Runs one table from the console. Main builds the table named by its argument, then reads command
 * lines until input ends and passes each one to Execute; any exception is printed and reading goes
 * on. Build resets the engine and the wheel state, lets Tables create the scene, then runs one
 * frame. Wait advances time in 1/60 s frames and, after each frame, compares every registered
 * wheel's current slot with the one recorded last, sending OnTriggerEnter to the wheel's target on
 * a change. Commands find objects through Find, then call script methods by reflection, raise
 * pointer events, set touch, wait or print the scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for one table: builds it, runs frames, plays the wheels' physics and
/// carries out typed commands.
/// </summary>
public static class Host
{
    /// <summary>
    /// Every frame advances by this step, and Wait rounds any duration to a whole number of these
    /// frames.
    /// </summary>
    const float FrameTime = 1f / 60f;

    /// <summary>Triple wheel physics: each wheel, its target, and the slot last under it.</summary>
    static readonly List<(Transform wheel, GameObject target)> wheels = new List<(Transform, GameObject)>();
    /// <summary>
    /// The last slot index seen under each wheel's target. A wheel with no entry has not fired yet,
    /// so the first frame after Build fires once for every registered wheel.
    /// </summary>
    static readonly Dictionary<Transform, int> slotUnderTarget = new Dictionary<Transform, int>();

    public static void Main(string[] args)
    {
        // The count is checked first, so args[0] is only read when there is exactly one argument;
        // an unknown table name makes Build return false, and the usage line is printed.
        if (args.Length != 1 || !Build(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- TABLE, with TABLE one of: " + string.Join(", ", Tables.Names));
            return;
        }
        string line;
        // ReadLine returns null at the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                // An error ends only the current command. Script exceptions unwrapped in Send also
                // arrive here, so their own message is printed.
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Clears the scene, builds the table and runs its first frame (Awake, Start, Update).</summary>
    public static bool Build(string table)
    {
        // Both lists are cleared before Tables.Build, because the triple wheel build registers its
        // wheels through AddWheel while it runs. Clearing them afterwards would lose those wheels.
        Engine.Reset();
        wheels.Clear();
        slotUnderTarget.Clear();
        if (!Tables.Build(table))
        {
            return false;
        }
        // This frame is also the first pass of the wheel check, so every wheel's target receives
        // its opening trigger here.
        Wait(FrameTime);
        return true;
    }

    public static void AddWheel(Transform wheel, GameObject target)
    {
        wheels.Add((wheel, target));
    }

    /// <summary>Runs frames of 1/60 s; after each, a slot newly under a wheel's target enters its trigger.</summary>
    public static void Wait(float seconds)
    {
        // For example, Wait(0.5) gives 0.5 / (1/60) = 30 frames, while Wait(0.005) rounds to 0 and
        // still runs one frame. Zero and negative durations also run a single frame.
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
        for (int frame = 0; frame < frames; frame++)
        {
            Engine.Frame(FrameTime);
            foreach ((Transform wheel, GameObject target) in wheels)
            {
                int slot = SlotUnderTarget(wheel);
                // A slot fires only when it differs from the recorded one, so a wheel that stands
                // still triggers once and not on every frame.
                if (!slotUnderTarget.TryGetValue(wheel, out int last) || last != slot)
                {
                    slotUnderTarget[wheel] = slot;
                    // The collider passed is that of the child at the slot index, so a wheel's
                    // children must be ordered by slot, each with a Collider, as Tables.Wheel
                    // creates them.
                    target.SendMessage("OnTriggerEnter", wheel.GetChild(slot).GetComponent<Collider>());
                }
            }
        }
    }

    /// <summary>The index of the wheel's slot under its target, from the wheel's angle.</summary>
    public static int SlotUnderTarget(Transform wheel)
    {
        // This brings any angle into 0 to 360; for example, -30 % 360 is -30, plus 360 gives 330,
        // and % 360 keeps 330.
        float angle = (wheel.localEulerAngles.y % 360 + 360) % 360;
        // With 10 children, 330 / 360 * 10 = 9.17 gives slot 9, so each slot covers 36 degrees.
        // The final modulo keeps the index below childCount, and a wheel with no children throws
        // DivideByZeroException.
        return (int)(angle / 360 * wheel.childCount) % wheel.childCount;
    }

    /// <summary>An object by name, or by a path of names such as "OuterWheel/3"; active ones first.</summary>
    public static GameObject Find(string path)
    {
        // The last name must be the object's own name and each earlier name must be the name of
        // the next parent up. The first name need not be a root, so "OuterWheel/3" matches any
        // child named "3" under an object named "OuterWheel". OrderBy is stable, so among equally
        // active matches the engine's order decides; null means no match.
        string[] names = path.Split('/');
        return Engine.Objects
            .Where(o => Matches(o.transform, names, names.Length - 1))
            .OrderBy(o => o.activeInHierarchy ? 0 : 1)
            .FirstOrDefault();
    }

    static bool Matches(Transform t, string[] names, int index)
    {
        return t != null && t.name == names[index] && (index == 0 || Matches(t.parent, names, index - 1));
    }

    /// <summary>Carries out one command line; unknown commands, objects and methods are reported.</summary>
    public static void Execute(string line)
    {
        // A null separator splits on any whitespace, and RemoveEmptyEntries drops repeated spaces,
        // so a blank line gives no words and is ignored.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        bool needsObject = words[0] == "send" || words[0] == "enter" || words[0] == "exit" || words[0] == "right";
        // These four commands name an object in their second word. A missing word reports "no
        // object given" before the switch is reached.
        GameObject target = needsObject && words.Length > 1 ? Find(words[1]) : null;
        if (needsObject && target == null)
        {
            Console.WriteLine("no object " + (words.Length > 1 ? words[1] : "given"));
            return;
        }
        switch (words[0])
        {
            // A send with fewer than three words skips this case and is reported as an unknown
            // command, even when its object was found.
            case "send" when words.Length >= 3:
                Send(target, words[2], words.Skip(3).ToArray());
                break;
            case "enter":
                ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
                break;
            case "exit":
                ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
                break;
            case "right":
                var click = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right };
                ExecuteEvents.Execute(target, click, ExecuteEvents.pointerClickHandler);
                break;
            // Only "down" and "up" are accepted; any other word falls to the unknown-command
            // report.
            case "touch" when words.Length == 2 && (words[1] == "down" || words[1] == "up"):
                Input.SetTouch(words[1] == "down");
                break;
            case "wait" when words.Length == 2:
                // The invariant culture makes "0.5" parse the same in every locale. Text that is
                // not a number throws FormatException, which Main prints.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>Calls the method on the object's scripts, as a button or event of the scene would.</summary>
    static void Send(GameObject target, string methodName, string[] args)
    {
        // Scripts are tried in component order, and the first one with a matching method is the
        // only one called.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = Engine.FindMethod(script.GetType(), methodName, args.Length);
            if (method == null)
            {
                continue;
            }
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            object result;
            try
            {
                result = method.Invoke(script, values);
            }
            catch (TargetInvocationException e)
            {
                // The reflection wrapper is removed so that Main prints the script's own exception
                // message.
                throw e.InnerException;
            }
            if (method.ReturnType != typeof(void))
            {
                // A Unity object that tests true prints its name, or its type name when the name
                // is null. Any other result prints as itself, and a null result prints "null".
                Console.WriteLine(result is UnityEngine.Object asset && asset ? asset.name ?? result.GetType().Name : result ?? "null");
            }
            return;
        }
        // This is reached when no script matches, including when the object has no scripts at all.
        Console.WriteLine("no method " + methodName + " with " + args.Length + " arguments on " + target.name);
    }

    /// <summary>
    /// Vector3 arguments are written "x,y,z", such as "1,2.5,0". GameObjects are found by Find
    /// path, and a Component is the first one of that type on the found object, or null. Enums
    /// parse case-insensitively, and anything else goes through ChangeType, so "25" becomes a
    /// double for a double parameter.
    /// </summary>
    static object Convert(string text, Type type)
    {
        if (type == typeof(Vector3))
        {
            float[] xyz = text.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        if (type == typeof(GameObject))
        {
            return Find(text);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Find(text)?.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, text, true);
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints the active objects with position, texts, sprites and enabled states.</summary>
    static void Show()
    {
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
        {
            Show(root.transform, 0);
        }
    }

    static void Show(Transform t, int depth)
    {
        // Each line is indented two spaces per depth and starts with the name and world position;
        // component parts follow, joined by "; ".
        var parts = new List<string> { new string(' ', depth * 2) + t.name + " " + t.position };
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            // Disabled Behaviours get "(off)", but the Button entry reports interactable instead,
            // and components of any other type add nothing.
            string off = c is Behaviour b && !b.enabled ? " (off)" : "";
            switch (c)
            {
                case Text text: parts.Add("text \"" + text.text + "\"" + off); break;
                case Image image: parts.Add("image " + (image.sprite ? image.sprite.name : "none") + off); break;
                case SpriteRenderer _: parts.Add("sprite" + off); break;
                case Button button: parts.Add("button" + (button.interactable ? "" : " (not interactable)") + (button.isPointerInside ? " lit" : "")); break;
                case Animator animator: parts.Add("animator MouseHover=" + animator.GetBool("MouseHover")); break;
                case AudioSource audio: parts.Add("audio " + (audio.isPlaying ? "playing " + (audio.clip ? audio.clip.name : "") + (audio.loop ? " (loop)" : "") : "stopped")); break;
            }
        }
        Console.WriteLine(string.Join("; ", parts));
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                Show(t.GetChild(i), depth + 1);
            }
        }
    }
}
