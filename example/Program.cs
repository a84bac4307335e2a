// The start: registers the scenes, loads one and turns typed commands into frames and input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		Scenes.Register();
		Application.LoadLevel(args.Length > 0 ? args[0] : "AdHandler");
		Host.Frame(FrameTime);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")"); }
		}
	}

	// Object names may hold spaces, so the fixed arguments are taken from the end.
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(w[1]) / FrameTime); i > 0 && !Host.quit; i--) Host.Frame(FrameTime);
				break;
			case "click":
				Host.SetInput(new Vector3(Number(w[1]), Number(w[2]), 0), true, true, KeyCode.None);
				Host.Frame(FrameTime);
				break;
			case "key":
				Host.SetInput(Input.mousePosition, false, false, (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Host.Frame(FrameTime);
				break;
			case "send":
				Find(w, 1).SendMessage(w[w.Length - 1]);
				break;
			case "move":
				Find(w, 3).transform.position = new Vector3(Number(w[w.Length - 3]), Number(w[w.Length - 2]), Number(w[w.Length - 1]));
				break;
			case "set":
				Set(Find(w, 3), w[w.Length - 3], w[w.Length - 2], w[w.Length - 1]);
				break;
			case "show":
				Show(Find(w, 0));
				break;
			default:
				throw new ArgumentException("unknown command");
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The object named by the words between the command and the last `tail` words, inactive ones included.
	static GameObject Find(string[] w, int tail)
	{
		string name = string.Join(" ", w.Skip(1).Take(w.Length - 1 - tail));
		GameObject go = Host.Objects.FirstOrDefault(o => o.name == name);
		if (go == null) throw new ArgumentException("no object named '" + name + "'");
		return go;
	}

	static Component Component(GameObject go, string type)
	{
		Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type);
		if (c == null) throw new ArgumentException("no component " + type + " on " + go.name);
		return c;
	}

	// The inspector: a public field or property.
	static void Set(GameObject go, string type, string member, string value)
	{
		Component c = Component(go, type);
		MemberInfo m = c.GetType().GetMember(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault();
		Type t = (m as FieldInfo)?.FieldType ?? (m as PropertyInfo)?.PropertyType;
		if (t == null) throw new ArgumentException("no member " + member + " on " + type);
		object v = t.IsEnum ? Enum.Parse(t, value, true) : Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
		if (m is FieldInfo) ((FieldInfo)m).SetValue(c, v); else ((PropertyInfo)m).SetValue(c, v);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				if (m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(Component)) continue;
				if (m is FieldInfo) Console.WriteLine("    " + m.Name + " = " + Text(((FieldInfo)m).GetValue(c)));
				else if (m is PropertyInfo && ((PropertyInfo)m).CanRead && ((PropertyInfo)m).GetIndexParameters().Length == 0)
					Console.WriteLine("    " + m.Name + " = " + Text(((PropertyInfo)m).GetValue(c)));
			}
		}
	}

	static string Text(object v)
	{
		if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null)) return "null";
		if (v is IEnumerable && !(v is string)) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Text)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
