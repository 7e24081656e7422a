// The host: does what Unity's player does for this game. It builds the scene, runs the frames, hands on
// the player's moves typed on standard input, one a line, and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of game time per simulated frame; wait divides by it, so wait 1 runs 10 frames, and
    /// Start and back each run one frame of this length.
    /// </summary>
    const float Step = 0.1f;

    public static void Main(string[] args)
    {
        // The invariant culture prints floats with a dot, as in canvas scale 1.125, matching the
        // invariant parse of command numbers; UTF-8 keeps the Chinese text of the screen dump
        // intact.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Console.OutputEncoding = Encoding.UTF8;
        // Exactly two arguments give width and height, and any other count gives the 640x1136
        // default; a non-integer argument throws.
        Console.WriteLine(args.Length == 2 ? Start(int.Parse(args[0]), int.Parse(args[1])) : Start(640, 1136));
        string line;
        // The loop ends at the end of input or once Application.Quit has set quitting.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Do(line));
        }
    }

    public static string Start(int width, int height)
    {
        // Start resets this shared static state so that it can be called again in one process, as
        // the tests do; the frame after Scene.Build lets Start methods run before the first Show.
        Screen.width = width;
        Screen.height = height;
        Application.quitting = false;
        Input.touches = new Touch[0];
        Scene.Build();
        Engine.Frame(Step);
        return Show();
    }

    public static string Do(string command)
    {
        List<string> words = command.Split(' ').ToList();
        List<float> numbers = new List<float>();
        float number;
        // Trailing numbers move into numbers, in order, while more than two words remain, so the
        // command and at least one path word stay: drag Canvas/QuestionPanel/Image 300 500 400 500
        // gives that path and the numbers 300, 500, 400, 500, while wait 1 keeps 1 as its path.
        while (words.Count > 2 && float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            numbers.Insert(0, number);
            words.RemoveAt(words.Count - 1);
        }
        string path = string.Join(" ", words.Skip(1));
        GameObject target = Scene.Find(path);
        int frames = 1;
        switch (words[0])
        {
            case "click":
            case "drag":
            case "up":
                if (target == null)
                {
                    return "no " + path;
                }
                // Both X and Y are needed; with fewer than two numbers the pointer is the screen
                // centre, 320, 568 at 640x1136.
                Vector2 at = numbers.Count > 1 ? new Vector2(numbers[0], numbers[1]) : new Vector2(Screen.width / 2f, Screen.height / 2f);
                if (words[0] == "click")
                {
                    Engine.Click(target, at);
                }
                else if (words[0] == "up")
                {
                    Engine.Up(target);
                }
                else
                {
                    // Four or more numbers make two fingers, the second at X2 Y2; fewer make one.
                    Engine.Drag(target, numbers.Count > 3 ? new[] { at, new Vector2(numbers[2], numbers[3]) } : new[] { at });
                }
                break;
            case "wait":
                if (!float.TryParse(path, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    goto default;
                }
                // The count is rounded up, so any positive time runs at least one frame, and zero
                // or negative time runs none.
                frames = (int)Math.Ceiling(number / Step);
                break;
            case "back":
                // Escape is held for one frame and then released, so GetKeyDown is true once; the
                // loop below then runs one more frame.
                Input.keys.Add(KeyCode.Escape);
                Engine.Frame(Step);
                Input.keys.Clear();
                break;
            case "offline":
            case "online":
                Application.internetReachability = words[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            default:
                return "commands: click PATH [X Y], drag PATH X Y [X2 Y2], up PATH, wait SECONDS, back, offline, online";
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Step);
        }
        return Show();
    }

    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine(string.Format("screen {0}x{1}, canvas scale {2}", Screen.width, Screen.height, Scene.Find("Canvas").GetComponent<CanvasScaler>().scaleFactor));
        foreach (GameObject root in Engine.roots.ToList())
        {
            Show(root.transform, root.name, screen);
        }
        return screen.ToString();
    }

    /// <summary>
    /// Walks the tree depth first and prints one line for each object with something to show, as in
    /// Canvas/StartImage &lt;splash&gt; turned (0, 0, 90); an inactive object, or one whose
    /// CanvasGroup alpha is 0, hides itself and all its children, while an object with nothing to
    /// show still has its children walked.
    /// </summary>
    static void Show(Transform item, string path, StringBuilder screen)
    {
        CanvasGroup group = item.GetComponent<CanvasGroup>();
        if (!item.gameObject.activeSelf || (group != null && group.alpha == 0))
        {
            return;
        }
        List<string> shown = new List<string>();
        Button button = item.GetComponent<Button>();
        Image image = item.GetComponent<Image>();
        Text text = item.GetComponent<Text>();
        if (button != null)
        {
            shown.Add(button.enabled ? "[button]" : "[button, off]");
        }
        if (image != null && image.sprite != null)
        {
            shown.Add("<" + image.sprite.name + ">");
        }
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            // Trailing newlines are dropped and inner ones become " | ", so each object stays on
            // one line.
            shown.Add("\"" + text.text.TrimEnd('\n').Replace("\n", " | ") + "\"");
        }
        if (item.localPosition != Vector3.zero)
        {
            shown.Add("at " + (Vector2)item.localPosition);
        }
        // Only the x scale is checked and printed.
        if (item.localScale.x != 1)
        {
            shown.Add("scale " + item.localScale.x);
        }
        if (item.eulerAngles != Vector3.zero)
        {
            shown.Add("turned " + item.eulerAngles);
        }
        if (shown.Count > 0)
        {
            screen.AppendLine(path + " " + string.Join(" ", shown));
        }
        foreach (Transform child in item)
        {
            Show(child, path + "/" + child.name, screen);
        }
    }
}
