// The example that does Unity's part: it builds the main scene, runs the player loop and reads
// typed commands from standard input, one a line (see README.md).
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        string saveDir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "saves";
        var session = new Session(saveDir);
        Console.Out.Write(session.Start());
        if (Environment.GetEnvironmentVariable("DUMP_SCENE") != null) foreach (var g in UnityEngine.Engine.Objects()) { var cs = System.Linq.Enumerable.Where(g.GetComponents<UnityEngine.Component>(), c => c.GetType().Assembly == typeof(GameController).Assembly); if (System.Linq.Enumerable.Any(cs)) Console.Error.WriteLine("TREE " + Session.Path(g.transform) + " : " + string.Join(",", System.Linq.Enumerable.Select(cs, c => c.GetType().Name))); }
        string line;
        while (!session.Ended && (line = Console.In.ReadLine()) != null)
        {
            Console.Out.Write(session.Run(line));
            Console.Out.Flush();
        }
        if (!session.Ended) Console.Out.Write(session.Run("quit"));
        return 0;
    }
}
