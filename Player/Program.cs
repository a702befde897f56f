// The start: loads the start-up view, puts ProjectMain on its root and runs frames in real time,
// taking one command a line from standard input:
//   wait <seconds> | click <path> | key <KeyCode> | drag <path> <dx> <dy> | swipe <x> <y> <dx> <dy> | pause | resume
//   | screen [<path>] | quit
// At the end of its input it goes on running until quit, or until the seconds given as its first
// argument have passed.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;

static class Program
{
    const string StartView = "/Scenes/Start.view";

    static int Main(string[] args)
    {
        float limit = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : float.MaxValue;
        GameObject root = EngineHost.LoadView(Application.dataPath + StartView);
        root.AddComponent<ProjectMain>();

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        DateTime end = DateTime.Now.AddSeconds(Math.Min(limit, 1e7));
        while (DateTime.Now < end)
        {
            string line;
            if (!lines.TryTake(out line))
            {
                EngineHost.Run(0.1f);
                continue;
            }
            string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
                continue;
            switch (word[0])
            {
                case "wait":
                    EngineHost.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    // The rest of the line: a name may hold spaces ("Button (1)").
                    if (!EngineHost.Click(line.Trim().Substring(5).Trim()))
                        Console.WriteLine("no active object at " + line.Trim().Substring(5).Trim());
                    break;
                case "key":
                    EngineHost.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
                    break;
                case "drag":
                    if (!EngineHost.Drag(word[1], float.Parse(word[2], CultureInfo.InvariantCulture), float.Parse(word[3], CultureInfo.InvariantCulture)))
                        Console.WriteLine("no active object at " + word[1]);
                    break;
                case "swipe":
                    EngineHost.Swipe(F(word[1]), F(word[2]), F(word[3]), F(word[4]));
                    break;
                case "pause":
                    EngineHost.Pause(true);
                    break;
                case "resume":
                    EngineHost.Pause(false);
                    break;
                case "screen":
                    Console.WriteLine(EngineHost.Screen(word.Length > 1 ? word[1] : null));
                    break;
                case "quit":
                    return 0;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        return 0;
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
