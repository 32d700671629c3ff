// The example program: it does Unity's part for the maze game (loads the scene, runs frames) and reads typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.SceneBuilder = MainScene.Build;
        Host.LoadScene("main");
        for (int i = 0; i < 3; i++) Host.Step();
        Host.Output("Maze game running. " + Commands.Usage);
        bool echo = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (echo) Host.Output("> " + line);
            if (line == "quit") break;
            Commands.Run(line);
        }
    }
}
