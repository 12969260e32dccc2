// Stand-in for the engine's player: runs frames of 1/30 s of game time, and reads console commands
// (the input device and screen of this headless player) from a text stream.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class Player
    {
        public static bool HasQuit { get; private set; }

        /// <summary>Runs frames; stops after the frame in which Application.Quit was called.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !HasQuit; i++)
            {
                Engine.Frame();
                if (Engine.QuitRequested)
                    Quit();
            }
        }

        public static void Run(float seconds)
        {
            Step(Mathf.Max(1, Mathf.RoundToInt(seconds / Time.FrameSeconds)));
        }

        public static void Quit()
        {
            if (HasQuit)
                return;
            HasQuit = true;
            Engine.Quit();
        }

        /// <summary>
        /// An active object by its hierarchy path from a root ("InGameCanvas/InGameMenu/ShopBtn"), or by a path's tail.
        /// "Name#N" is the N-th (from 0) active child of that name, where siblings share it.
        /// </summary>
        public static GameObject FindPath(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject root in Engine.Roots().Where(r => r.activeInHierarchy && r.name == parts[0]))
            {
                Transform t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = Child(t, parts[i]);
                if (t != null)
                    return t.gameObject;
            }
            return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && ("/" + PathOf(g.transform)).EndsWith("/" + path, StringComparison.Ordinal));
        }

        private static Transform Child(Transform t, string part)
        {
            int hash = part.LastIndexOf('#');
            int n;
            if (hash < 0 || !int.TryParse(part.Substring(hash + 1), out n))
                return t.m_Children.FirstOrDefault(c => c.gameObject.activeSelf && c.name == part);
            return t.m_Children.Where(c => c.gameObject.activeSelf && c.name == part.Substring(0, hash)).ElementAtOrDefault(n);
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        public static void RunConsole(TextReader input, TextWriter output)
        {
            string line;
            while (!HasQuit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                try
                {
                    Execute(line, output);
                }
                catch (Exception e)
                {
                    // As in the engine, an exception in a handler is logged and the game goes on.
                    Debug.LogException(e);
                }
                output.Flush();
            }
            Quit();
        }

        private static void Execute(string line, TextWriter output)
        {
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "wait":
                    Run(float.Parse(rest, CultureInfo.InvariantCulture));
                    return;
                case "click":
                    Click(rest, output);
                    break;
                case "toggle":
                    SetToggle(rest, output);
                    break;
                case "type":
                    Type(rest, output);
                    break;
                case "slide":
                    Slide(rest, output);
                    break;
                case "key":
                    Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                    Step();
                    Input.Release((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                    break;
                case "tap":
                    Tap(rest, output);
                    return;
                case "show":
                    Show(rest, output);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    output.WriteLine("unknown command: " + command);
                    return;
            }
            Step();
        }

        private static T ActiveComponent<T>(string path, TextWriter output) where T : Behaviour
        {
            GameObject go = FindPath(path);
            T component = go == null ? null : go.GetComponent<T>();
            if (component == null || !component.isActiveAndEnabled)
            {
                output.WriteLine("no active " + typeof(T).Name + " at " + path);
                return null;
            }
            return component;
        }

        private static void Click(string path, TextWriter output)
        {
            Button button = ActiveComponent<Button>(path, output);
            if (button == null)
                return;
            if (!button.IsInteractable())
            {
                output.WriteLine("button " + path + " is not interactable");
                return;
            }
            button.onClick.Invoke();
        }

        private static void SetToggle(string args, TextWriter output)
        {
            string[] parts = args.Split(' ');
            string last = parts[parts.Length - 1];
            bool explicitState = last == "on" || last == "off";
            string path = explicitState ? string.Join(" ", parts.Take(parts.Length - 1)) : args;
            Toggle toggle = ActiveComponent<Toggle>(path, output);
            if (toggle == null)
                return;
            if (!toggle.IsInteractable())
            {
                output.WriteLine("toggle " + path + " is not interactable");
                return;
            }
            toggle.isOn = explicitState ? last == "on" : !toggle.isOn;
        }

        /// <summary>"type PATH TEXT": the path is the longest prefix that names an active InputField.</summary>
        private static void Type(string args, TextWriter output)
        {
            string[] parts = args.Split(' ');
            for (int n = parts.Length - 1; n >= 1; n--)
            {
                GameObject go = FindPath(string.Join(" ", parts.Take(n)));
                InputField field = go == null ? null : go.GetComponent<InputField>();
                if (field != null && field.isActiveAndEnabled)
                {
                    string text = string.Join(" ", parts.Skip(n));
                    field.text = text;
                    field.onEndEdit.Invoke(text);
                    return;
                }
            }
            output.WriteLine("no active InputField in: " + args);
        }

        /// <summary>"slide PATH VALUE": moves an active Slider to the value, as a drag would.</summary>
        private static void Slide(string args, TextWriter output)
        {
            int space = args.LastIndexOf(' ');
            Slider slider = space < 0 ? null : ActiveComponent<Slider>(args.Substring(0, space), output);
            if (slider != null)
                slider.value = float.Parse(args.Substring(space + 1), CultureInfo.InvariantCulture);
        }

        private static void Tap(string args, TextWriter output)
        {
            string[] parts = args.Split(' ');
            float x, y;
            Vector3 point;
            if (parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                point = new Vector3(x, y, 0f);
            }
            else
            {
                GameObject target = FindPath(args);
                Camera camera = Camera.main;
                if (target == null || camera == null)
                {
                    output.WriteLine("nothing to tap at " + args);
                    return;
                }
                point = camera.WorldToScreenPoint(target.transform.position);
                point.z = 0f;
            }
            Input.MoveMouse(point);
            Input.Press(KeyCode.Mouse0);
            Step();
            Input.Release(KeyCode.Mouse0);
            Step();
        }

        private static void Show(string path, TextWriter output)
        {
            if (path.Length == 0)
            {
                foreach (GameObject root in Engine.Roots().Where(r => r.activeInHierarchy))
                    ShowTree(root.transform, 0, output);
                return;
            }
            GameObject go = FindPath(path);
            if (go == null)
                output.WriteLine("nothing active at " + path);
            else
                ShowTree(go.transform, 0, output);
        }

        private static void ShowTree(Transform t, int depth, TextWriter output)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(' ', depth * 2).Append(t.name);
            Component[] components = t.gameObject.m_Components.Where(c => !(c is Transform) && !c.m_Destroyed).ToArray();
            if (components.Length > 0)
                sb.Append(" [").Append(string.Join(" ", components.Select(c => c.GetType().Name))).Append(']');
            foreach (Component c in components)
            {
                PropertyInfo text = c.GetType().GetProperty("text", BindingFlags.Instance | BindingFlags.Public);
                if (text != null && text.PropertyType == typeof(string) && text.CanRead)
                    sb.Append(" \"").Append(((string)text.GetValue(c) ?? "").Replace("\n", "\\n")).Append('"');
            }
            output.WriteLine(sb.ToString());
            foreach (Transform child in t.m_Children.ToArray())
                if (child.gameObject.activeSelf)
                    ShowTree(child, depth + 1, output);
        }
    }
}
