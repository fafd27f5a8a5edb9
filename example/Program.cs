// The host that does the engine's part: builds the scenes, runs the frames and takes typed commands.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Console.WriteLine("scene " + UnityEngine.Application.loadedLevelName);
        string line;
        while (!UnityEngine.Application.quit && (line = Console.ReadLine()) != null)
        {
            string output = Host.Do(line);
            if (output.Length > 0) Console.Write(output);
        }
    }
}
