using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One typed line of a player's session: tap, key, tilt, tick, cross or show (see README).
/// </summary>
public static class Session
{
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "tap":
                // Object names may hold spaces: the last two or three words are the method and its argument.
                Tap(words.Skip(1).ToArray());
                EngineHost.Step();
                break;
            case "key":
                EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "tilt":
                EngineHost.Tilt(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "tick":
                EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "cross":
                EngineHost.Cross(Find(string.Join(" ", words.Skip(1).Take(words.Length - 2))), Find(words[words.Length - 1]));
                EngineHost.Step();
                break;
            case "show":
                foreach (GameObject root in words.Length > 1 ? new[] { Find(string.Join(" ", words.Skip(1))) } : EngineHost.Roots())
                    Show(root);
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = EngineHost.Find(name);
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    /// <summary>Calls the public method (or sets the property) on the object's component, as a wired button does.</summary>
    static void Tap(string[] words)
    {
        for (int split = words.Length - 1; split >= 1; split--)
        {
            GameObject target = EngineHost.Find(string.Join(" ", words.Take(split)));
            if (target == null) continue;
            string member = words[split];
            string[] args = words.Skip(split + 1).ToArray();
            foreach (Component component in target.GetComponents<Component>())
            {
                MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
                PropertyInfo property = component.GetType().GetProperty(member);
                if (method == null && property != null && property.CanWrite && args.Length == 1) method = property.SetMethod;
                if (method == null) continue;
                object[] values = method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
                try { method.Invoke(component, values); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
            throw new ArgumentException(target.name + " has no " + member);
        }
        throw new ArgumentException("no object " + string.Join(" ", words));
    }

    static object Parse(string text, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints the visible UI under the object: texts, buttons, toggles, scroll bars and images that have no children.</summary>
    static void Show(GameObject go)
    {
        if (!go.activeInHierarchy) return;
        foreach (Component c in go.GetComponents<Component>())
        {
            var behaviour = c as Behaviour;
            if (behaviour != null && !behaviour.enabled) continue;
            if (c is Text) Console.WriteLine(go.name + ": \"" + ((Text)c).text + "\"");
            else if (c is Button) Console.WriteLine(go.name + ": button" + (((Button)c).interactable ? "" : " (locked)"));
            else if (c is Toggle) Console.WriteLine(go.name + ": " + (((Toggle)c).isOn ? "on" : "off"));
            else if (c is Scrollbar) Console.WriteLine(go.name + ": value " + ((Scrollbar)c).value.ToString(CultureInfo.InvariantCulture) + ", size " + ((Scrollbar)c).size.ToString(CultureInfo.InvariantCulture));
            else if (c is Image && go.transform.childCount == 0) Console.WriteLine(go.name + ": image" + (((Image)c).sprite ? " " + ((Image)c).sprite.name : ""));
        }
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject);
    }
}
