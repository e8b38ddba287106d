// Runs the host's commands (see README): frames, input, calls and reads on the game's objects, scenes.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Each text line goes through Command to Execute, which steps frames, queues input, broadcasts
    /// messages or reaches game objects by reflection through Split, Get and Call. The static
    /// output writer is shared by every command, so Start must run before any Command that prints.
    /// </summary>
    public static class CommandRunner
    {
        /// <summary>
        /// Receives command results and exception messages; Start assigns it, so it is unset until
        /// Start has run.
        /// </summary>
        static TextWriter output;
        /// <summary>
        /// Read once, when the class is first used; Split looks type names up only in this list, so
        /// a path can name only types from the assembly that declares GameData.
        /// </summary>
        static readonly Type[] types = typeof(GameData).Assembly.GetTypes();

        /// <summary>
        /// The loop tests the quit flag before reading, so once a quit command sets it, no further
        /// line is taken from input.
        /// </summary>
        public static void Run(TextReader input, TextWriter writer, string saveFolder)
        {
            Start(writer, saveFolder);
            string line;
            while (!Runtime.QuitRequested && (line = input.ReadLine()) != null) Command(line);
        }

        /// <summary>Starts the game at its first scene; commands then go through Command. What the
        /// commands print goes to values (by default with the game's log).</summary>
        public static void Start(TextWriter writer, string saveFolder, TextWriter values = null)
        {
            // With values left null, results share the log writer; a separate values writer keeps
            // printed results apart from log text.
            output = values ?? writer;
            Runtime.Out = writer;
            // A null saveFolder leaves Runtime.SaveFolder as it was.
            if (saveFolder != null) Runtime.SaveFolder = saveFolder;
            // Registration comes before Boot, which starts the game at scene index 0.
            Scenes.Register();
            Runtime.Boot(0);
        }

        public static void Command(string line)
        {
            // Trimming comes first, so a line of spaces counts as empty and "  # note" counts as a
            // comment.
            line = line.Trim();
            // Once quit is requested, every later line is ignored here as well as in Run.
            if (line.Length == 0 || line.StartsWith("#") || Runtime.QuitRequested) return;
            // Only spaces separate words and runs of them collapse: "tap  100 200" gives ["tap",
            // "100", "200"].
            try { Execute(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e)
            {
                // Call and Get invoke through reflection, which wraps the game's exception in a
                // TargetInvocationException; one level is unwrapped so the game's own exception
                // type is reported.
                if (e is TargetInvocationException) e = e.InnerException;
                // Any failure, including a missing argument (words[1] out of range) or a bad
                // number, is printed, and the next command still runs.
                output.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
            }
            // Both writers are flushed after every command, failed or not, so each line's results
            // and log appear before the next line is read.
            output.Flush();
            Runtime.Out.Flush();
        }

        static void Frames(int count)
        {
            // Stops early when a command run during these frames requests quit, so a long wait
            // ends at the quit.
            for (int i = 0; i < count && !Runtime.QuitRequested; i++) Runtime.Frame();
        }

        /// <summary>
        /// Invariant culture makes "0.5" parse the same on every machine locale; "0,5" throws a
        /// FormatException.
        /// </summary>
        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Execute(string[] words)
        {
            // The words after the command word: coordinates for tap and press, and the path plus
            // arguments for call.
            string[] rest = words.Skip(1).ToArray();
            switch (words[0])
            {
                // Seconds become a whole number of frames: if a frame lasted 0.02 s, "wait 1"
                // would run Math.Round(50) = 50 frames. A wait shorter than half a frame runs
                // none.
                case "wait": Frames((int)Math.Round(Number(words[1]) / UnityEngine.Time.FrameSeconds)); break;
                // Without a count, exactly one frame is stepped.
                case "frame": Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                case "tap":
                    // The release is queued straight after the press, so both sit in the queue
                    // before the next frame runs; press alone holds the touch until a later
                    // release.
                    Touch(rest); Input.QueueTouchUp(); break;
                case "press": Touch(rest); break;
                case "release": Input.QueueTouchUp(); break;
                // The key name matches KeyCode members in any case, so "key space" gives
                // KeyCode.Space.
                case "key": Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                // rest.Skip(1) drops the path, leaving only the method's arguments.
                case "call": Call(words[1], rest.Skip(1).ToArray()); break;
                case "get": output.WriteLine(Show(Get(words[1]))); break;
                case "load":
                    int index;
                    // A numeric argument is taken as a build index, anything else as a scene name:
                    // "load 3" loads index 3, "load Menu" loads by name.
                    if (int.TryParse(words[1], out index)) SceneManager.LoadScene(index); else SceneManager.LoadScene(words[1]);
                    // One frame is stepped right after the load request, so the next command runs
                    // after that frame.
                    Frames(1);
                    break;
                case "scene": output.WriteLine(SceneManager.GetActiveScene().name); break;
                // bool.Parse accepts "true" or "false" in any case; any other word throws and is
                // reported by Command.
                case "focus": Runtime.Broadcast("OnApplicationFocus", bool.Parse(words[1])); break;
                case "pause": Runtime.Broadcast("OnApplicationPause", bool.Parse(words[1])); break;
                // The message is broadcast before the flag is set, so objects receive
                // OnApplicationQuit while the runner is still active.
                case "quit": Runtime.Broadcast("OnApplicationQuit"); Runtime.QuitRequested = true; break;
                // An unknown command word is reported as output, not thrown.
                default: output.WriteLine("Unknown command: " + words[0]); break;
            }
        }

        static void Touch(string[] xy)
        {
            // Both coordinates are needed; with fewer, the touch lands mid-screen, e.g. (400, 300)
            // on an 800×600 screen.
            if (xy.Length >= 2) Input.QueueTouchDown(Number(xy[0]), Number(xy[1]));
            else Input.QueueTouchDown(Screen.width / 2f, Screen.height / 2f);
        }

        // ---- finding types, objects and members ----
        /// <summary>"TYPE" or "TYPE@OBJECT": the first active object holding TYPE (on the GameObject OBJECT).</summary>
        static object FindTarget(Type type, string objectName)
        {
            // FindObjectsOfType returns only active objects. A component is matched by its
            // GameObject's name; with no object name the first found is taken, and null comes back
            // when nothing matches.
            return UnityEngine.Object.FindObjectsOfType(type)
                .FirstOrDefault(o => objectName == null || ((o as Component)?.gameObject ?? (GameObject)o).name == objectName);
        }

        static void Split(string path, out Type type, out string objectName, out string[] members)
        {
            string[] parts = path.Split('.');
            // The '@' is looked for only in the first dotted part, so an object name can follow
            // only a type given by its short name.
            int at = parts[0].IndexOf('@');
            objectName = at >= 0 ? parts[0].Substring(at + 1) : null;
            string typeName = at >= 0 ? parts[0].Substring(0, at) : parts[0];
            int skip = 1;
            // Either the short or the full name matches; when two types share a short name, the
            // first in assembly order wins.
            Type found = types.FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
            // A namespaced type name: take the longest dotted prefix that names a type.
            for (int n = parts.Length - 1; found == null && n > 1; n--)
            {
                // For "A.B.C.x", "A.B.C" is tried and then "A.B"; n stays above 1, so a single
                // part is never retried here.
                string full = string.Join(".", parts.Take(n));
                found = types.FirstOrDefault(t => t.FullName == full);
                // Set on each pass, so after a hit it equals the number of parts used by the type
                // name.
                skip = n;
            }
            type = found ?? throw new ArgumentException("no type " + typeName);
            // Members may be empty, when the path names only a type.
            members = parts.Skip(skip).ToArray();
        }

        static void Call(string path, string[] args)
        {
            Type type; string objectName; string[] members;
            Split(path, out type, out objectName, out members);
            // The last word is the method name; with one member, it is looked up on the path's
            // type.
            string methodName = members.Last();
            object owner = null;
            if (members.Length > 1)
            {
                // TYPE.MEMBER….Invoke: only a UnityEvent that the members lead to, as get follows them (a button's onClick.Invoke).
                owner = Get(path.Substring(0, path.Length - methodName.Length - 1));
                if (owner == null) throw new NullReferenceException(path + " leads to null");
                // The method search below then uses the runtime type of the resolved event.
                type = owner.GetType();
                // Any other member chain is refused, so a call through members can only invoke a
                // UnityEvent.
                if (methodName != "Invoke" || !(owner is UnityEvent)) throw new ArgumentException("refused: " + path + " is not a UnityEvent's Invoke");
            }
            // The first overload (fewest parameters first) whose parameters take the arguments.
            MethodInfo method = null;
            object[] values = null;
            // Candidates are public methods with that name, at least as many parameters as
            // arguments, and only optional parameters after them. OrderBy is stable, so overloads
            // with equal counts keep GetMethods' order.
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .Where(m => m.Name == methodName && m.GetParameters().Length >= args.Length
                    && m.GetParameters().Skip(args.Length).All(p => p.IsOptional))
                .OrderBy(m => m.GetParameters().Length))
            {
                ParameterInfo[] ps = m.GetParameters();
                // Given m(int a, float b = 1), "call T.m 5" yields [5, 1]. If any argument fails
                // to convert, the next candidate is tried.
                try { values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray(); }
                catch (Exception) { continue; }
                method = m;
                break;
            }
            if (method == null) throw new ArgumentException("no public method " + path + " taking those arguments");
            object target = owner;
            // Static methods get a null target, and an event's Invoke gets the event; other
            // instance methods run on the first active object of the type, matched by GameObject
            // name when one is given.
            if (!method.IsStatic && target == null)
            {
                target = FindTarget(type, objectName);
                if (target == null) throw new ArgumentException("no active " + type.Name);
            }
            object result = method.Invoke(target, values);
            // Void methods print nothing; any other result prints through Show, a null result as
            // "null".
            if (method.ReturnType != typeof(void)) output.WriteLine(Show(result));
        }

        static object Convert(string s, Type t)
        {
            // Enum names match in any case, and Enum.Parse also accepts numeric strings.
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(string)) return s;
            // For example, "1.5" becomes a float and "true" a bool. A type that ChangeType cannot
            // produce throws, which Call treats as a non-matching overload.
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Starts from a static member when the first member names one, otherwise from the first
        /// active instance of the type, then reads each further member in turn.
        /// </summary>
        static object Get(string path)
        {
            Type type; string objectName; string[] members;
            Split(path, out type, out objectName, out members);
            // Non-public members are included, so private fields can be read too.
            const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic;
            object value = null;
            int i = 0;
            // Only static members are searched here; for "Player_Health.maxHealth" this finds
            // nothing, so the loop later reads maxHealth as an instance member starting at i = 0.
            MemberInfo first = members.Length > 0 ? Member(type, members[0], any | BindingFlags.Static) : null;
            if (first != null)
            {
                value = Read(first, null);
                i = 1;
            }
            else
            {
                // With no members, the found object itself is the result.
                value = FindTarget(type, objectName);
                if (value == null) throw new ArgumentException("no active " + type.Name);
            }
            for (; i < members.Length; i++)
            {
                // Reports the member that produced null. At i = 0 value comes from FindTarget,
                // which has already thrown on null.
                if (value == null) throw new NullReferenceException(members[i - 1] + " is null");
                int index;
                // A numeric word indexes a list or array, as in "x.items.0"; on a value that is
                // not an IList it is looked up as a member name instead.
                if (value is IList && int.TryParse(members[i], out index)) { value = ((IList)value)[index]; continue; }
                // Looked up on the runtime type, so members that a subclass declares are
                // reachable.
                MemberInfo m = Member(value.GetType(), members[i], any | BindingFlags.Instance);
                if (m == null) throw new ArgumentException("no member " + members[i]);
                value = Read(m, value);
            }
            return value;
        }

        static MemberInfo Member(Type type, string name, BindingFlags flags)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                // A field wins over a property of the same name. DeclaredOnly on each base type in
                // turn finds private members declared in base classes, which a single lookup on
                // the derived type does not return.
                MemberInfo m = (MemberInfo)t.GetField(name, flags | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            return null;
        }

        static object Read(MemberInfo m, object target)
        {
            // Member returns only fields or properties, so anything that is not a FieldInfo is a
            // PropertyInfo.
            return m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target);
        }

        static string Show(object value)
        {
            // A destroyed Unity object is a non-null reference, but UnityEngine.Object's ==
            // overload reports it equal to null, so it also prints "null".
            if (value == null || (value is UnityEngine.Object && (UnityEngine.Object)value == null)) return "null";
            // Checked before IEnumerable, since a string is enumerable and would otherwise print
            // as a list of characters.
            if (value is string) return (string)value;
            // Numbers and other IFormattable values use the invariant culture, so 0.5f prints
            // "0.5" on every locale.
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            // Elements print recursively through Show: a list holding 1 and 2 prints "[1, 2]", and
            // nested lists nest their brackets.
            if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
            return value.ToString();
        }
    }
}
