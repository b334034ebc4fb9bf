// Runs the game from its start with the host's part done by Scene, then reads typed lines (see README.md).
using System;

public class Program
{
    public static int Main(string[] args)
    {
        Scene scene = new Scene();
        // Optional: a folder whose files the server stand-in serves as update files, then the switches it answers on.
        if (args.Length > 0)
        {
            scene.server.AddUpFolder(args[0]);
        }
        for (int i = 1; i < args.Length; i++)
        {
            scene.server.switches[int.Parse(args[i])] = 1;
        }
        scene.Build(true);
        scene.RunUntilLobby();
        Console.WriteLine(scene.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            try
            {
                scene.Type(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("> error: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine(scene.State());
        }
        scene.Destroy();
        return 0;
    }
}
