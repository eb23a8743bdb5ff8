/*
 * Reads text commands one line at a time, splits each line into words with Words, and hands the
 * words to Command, which builds objects, attaches and fills in components, sends messages, fakes
 * clicks and touches, runs frames and prints state. Objects made by the object command are kept by
 * name in made until the next level command clears it, and Find looks there before it searches the
 * scene. Text arguments become typed values through Parse, which the object, add, set, move and
 * touch commands all use; Show and Format print components back out. Each command's exception is
 * caught and reported on one line, so the lines after it still run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

// Does Unity's part as a host: builds objects from the game's scripts as a scene would, and runs
// frames. One command a line; # begins a comment; words in double quotes are one word.
public static class Host
{
    /// <summary>
    /// Filled only by the object command, keyed by the name given, so a second object with the same
    /// name replaces the entry; cleared by level.
    /// </summary>
    static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    static TextWriter output;

    public static void Run(TextReader input, TextWriter writer)
    {
        // StandIn shares this writer, so Debug.Log and OpenURL lines come out mixed in order with
        // the host's own lines.
        output = StandIn.Output = writer;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            List<string> words = Words(line);
            if (words.Count == 0)
                continue;
            // A missing argument (args[0] when too few words were given), a failed parse or an
            // unknown object all land here, and the loop goes on with the next line.
            try
            {
                Command(words[0], words.Skip(1).ToList());
            }
            catch (Exception e)
            {
                output.WriteLine("error in \"" + line.Trim() + "\": " + e.Message);
            }
        }
    }

    /// <summary>
    /// Example: `add Player "Main Menu" speed=2 # note` gives the words add, Player, Main Menu and
    /// speed=2.
    /// </summary>
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = null;
        bool quoted = false;
        foreach (char c in line)
        {
            // A # inside quotes is kept as text; outside quotes it ends the line.
            if (c == '#' && !quoted)
                break;
            if (c == '"')
            {
                quoted = !quoted;
                // The quote marks are dropped but start a word, so "" on its own gives an empty
                // word, and a="b c" gives the single word a=b c.
                word ??= new StringBuilder();
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                // word stays null until a character arrives, so runs of spaces give no empty
                // words.
                if (word != null)
                    words.Add(word.ToString());
                word = null;
                continue;
            }
            else
                (word ??= new StringBuilder()).Append(c);
        }
        // An unclosed quote runs on to the end of the line, and the last word is still kept.
        if (word != null)
            words.Add(word.ToString());
        return words;
    }

    static void Command(string name, List<string> args)
    {
        switch (name)
        {
            // Clears the host's names first, so a later Find sees only the scene until new objects
            // are made.
            case "level":
                made.Clear();
                StandIn.NewScene(args[0]);
                break;
            case "object":
                GameObject o = new GameObject(args[0]);
                made[args[0]] = o;
                // The words after the name may be tag=..., at=x,y,z or inactive; any other word is
                // silently ignored.
                foreach (string a in args.Skip(1))
                {
                    if (a.StartsWith("tag="))
                        o.tag = a.Substring(4);
                    else if (a.StartsWith("at="))
                        o.transform.position = (Vector3)Parse(a.Substring(3), typeof(Vector3));
                    else if (a == "inactive")
                        o.SetActiveRecursively(false);
                }
                break;
            case "add":
                // add attaches a new component and then assigns the field=value pairs to it, in
                // order.
                Set(Find(args[0]).AddComponent(ScriptType(args[1])), args.Skip(2));
                break;
            case "set":
                // set assigns to a component of that type that is already there; if there is none,
                // GetComponent gives null and Set fails, which is reported as an error.
                Set(Find(args[0]).GetComponent(ScriptType(args[1])), args.Skip(2));
                break;
            case "move":
                Find(args[0]).transform.position = (Vector3)Parse(args[1], typeof(Vector3));
                break;
            case "send":
                // A third word becomes the message's argument, typed by Value.
                if (args.Count > 2)
                    Find(args[0]).SendMessage(args[1], Value(args[2]), SendMessageOptions.RequireReceiver);
                else
                    Find(args[0]).SendMessage(args[1], SendMessageOptions.RequireReceiver);
                break;
            case "click":
                if (!StandIn.Click(args[0]))
                    output.WriteLine("no button " + args[0] + " was drawn");
                break;
            case "touch":
                Vector2 p = (Vector2)Parse(args[0], typeof(Vector2));
                StandIn.Touch(p.x, p.y);
                break;
            // After the frames, lists StandIn.Drawn and then StandIn.Gizmos, one indented line
            // each.
            case "frames":
                StandIn.RunFrames(int.Parse(args[0]));
                foreach (object drawn in StandIn.Drawn.Cast<object>().Concat(StandIn.Gizmos))
                    output.WriteLine("  " + drawn);
                break;
            case "show":
                Show(Find(args[0]));
                break;
            default:
                output.WriteLine("unknown command " + name);
                break;
        }
    }

    // An object that this host made (prefabs too), else an active one of the scene.
    static GameObject Find(string name)
    {
        // A made entry that compares equal to null falls back to GameObject.Find on the same name.
        GameObject o = made.TryGetValue(name, out GameObject m) && m != null ? m : GameObject.Find(name);
        if (o == null)
            throw new ArgumentException("no object " + name);
        return o;
    }

    static Type ScriptType(string name)
    {
        // The game's assembly (the one holding MainMenu) is searched first, by full name, then
        // UnityEngine; so Rigidbody resolves to UnityEngine.Rigidbody when the game defines no
        // type of that name.
        Type type = typeof(MainMenu).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
        if (type == null)
            throw new ArgumentException("no script or component " + name);
        return type;
    }

    static void Set(Component c, IEnumerable<string> assignments)
    {
        foreach (string a in assignments)
        {
            // A count of 2 keeps any later = in the value, so text=a=b sets text to a=b; a word
            // with no = fails when pair[1] is read.
            string[] pair = a.Split('=', 2);
            // Takes the first public instance member of that name; a method or a missing name both
            // end in the "has no field" error.
            MemberInfo member = c.GetType().GetMember(pair[0], BindingFlags.Instance | BindingFlags.Public).FirstOrDefault();
            if (member is FieldInfo f)
                f.SetValue(c, Parse(pair[1], f.FieldType));
            else if (member is PropertyInfo p)
                p.SetValue(c, Parse(pair[1], p.PropertyType));
            else
                throw new ArgumentException(c.GetType().Name + " has no field " + pair[0]);
        }
    }

    static float[] Numbers(string text)
    {
        // Uses the invariant culture, so 1.5,0,-2 gives 1.5, 0 and -2 on any machine locale.
        return text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
    }

    // Reads a value by the type of the field that takes it.
    static object Parse(string text, Type type)
    {
        // Arrays are split on commas before anything else, so the elements cannot be vectors: a
        // Vector3[] given 1,2,3 tries to read 1 as a Vector3 and fails on n[1].
        if (type.IsArray)
        {
            string[] items = text.Split(',');
            Array array = Array.CreateInstance(type.GetElementType(), items.Length);
            for (int i = 0; i < items.Length; i++)
                array.SetValue(Parse(items[i], type.GetElementType()), i);
            return array;
        }
        // @name gives the object itself for a GameObject field; for any other type it gives that
        // object's component of the type, which may be null.
        if (text.StartsWith("@"))
        {
            GameObject o = Find(text.Substring(1));
            return type == typeof(GameObject) ? o : o.GetComponent(type);
        }
        // Any field given texture:name gets a blank 64×64 texture that carries only the name,
        // whatever the field's type.
        if (text.StartsWith("texture:"))
            return new Texture2D(64, 64) { name = text.Substring(8) };
        // Enum.Parse matches names case-sensitively by default, so WrapMode takes Loop but not
        // loop.
        if (type.IsEnum)
            return Enum.Parse(type, text);
        float[] n;
        if (type == typeof(Vector3))
            return new Vector3((n = Numbers(text))[0], n[1], n[2]);
        if (type == typeof(Vector2))
            return new Vector2((n = Numbers(text))[0], n[1]);
        if (type == typeof(Rect))
            return new Rect((n = Numbers(text))[0], n[1], n[2], n[3]);
        // Other types go through Convert.ChangeType, which handles strings, numbers and true/false
        // but throws for types it cannot convert.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // A message's value, read as a number, true or false, else text.
    static object Value(string text)
    {
        // The order decides the type: 3 becomes an int (not a float), 3.5 a float, true a bool,
        // and anything else stays a string.
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
            return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
            return f;
        if (bool.TryParse(text, out bool b))
            return b;
        return text;
    }

    static void Show(GameObject o)
    {
        output.WriteLine(o.name + " at " + o.transform.position + (StandIn.IsActive(o) ? " active" : " inactive"));
        foreach (Component c in StandIn.ComponentsOf(o))
        {
            if (c is Animation a)
                output.WriteLine("  playing: " + string.Join(", ", StandIn.Playing(a)));
            // Only public members declared by Component subclasses are listed, so those declared
            // on Component or Object itself, such as name, are left out; indexers are skipped
            // because reading them needs an index.
            IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))).Select(f => f.Name + "=" + Format(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && p.GetIndexParameters().Length == 0)
                    .Select(p => p.Name + "=" + Format(p.GetValue(c))));
            output.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", fields));
        }
    }

    static string Format(object value)
    {
        // Engine objects print by name, or null when they compare equal to null; collections other
        // than strings print as [a, b], with each item formatted the same way, so nested arrays
        // give nested brackets.
        if (value is Object o)
            return o == null ? "null" : o.name;
        if (value is IEnumerable items && !(value is string))
            return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
