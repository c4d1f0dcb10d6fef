// The host's part: builds the game's scenes on the engine stand-in and plays them from commands,
// one a line, read from the file named as the argument or from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
string line;
while (!Engine.quit && (line = input.ReadLine()) != null)
{
    var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    switch (w[0])
    {
        case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
        case "scene":
            Engine.Load(w.Skip(1).Select(s => s.Split('@'))
                .Select(p => (typeof(game).Assembly.GetType(p[0]) ?? throw new ArgumentException("no script " + p[0]), p.Length > 1 ? F(p[1]) : 0f)).ToArray());
            break;
        case "frames": Engine.Frames(int.Parse(w[1])); break;
        case "touch":
            Engine.touches = w.Skip(1).Chunk(3).Select(t => new Touch
            {
                phase = Enum.Parse<TouchPhase>(t[0], true),
                position = new Vector2(F(t[1]), F(t[2]))
            }).ToArray();
            break;
        case "hit": Engine.Hit(Engine.objects.First(o => o.name == w[1]), string.Join(" ", w.Skip(2))); break;
        case "click": Engine.clicks.Add(new Vector2(F(w[1]), F(w[2]))); break;
        case "hud":
            foreach (var (what, rect) in Engine.drawn) Console.WriteLine("  " + what + " " + rect);
            break;
        default: Console.WriteLine("unknown command: " + line); break;
    }
}
