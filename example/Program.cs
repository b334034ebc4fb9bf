// Runs the game from its start with the host's part done by Scene, then reads typed lines (see README.md).
using System;

public class Program
{
    public static int Main(string[] args)
    {
        Scene scene = new Scene();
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
