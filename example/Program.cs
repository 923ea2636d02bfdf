using System;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene, then reads typed lines (see README) as the engine's event
/// system, input and physics would deliver them. An exception is written to the log, as the
/// engine's console shows it, and the game goes on.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        EngineHost.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "" || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (line.Trim() == "quit") break;
            try { Session.Run(line); }
            catch (Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message); }
        }
        EngineHost.Quit();
    }
}
