// The program's start: boots the game and reads one host command a line until input ends.
// The first argument (or GAME_SAVE) names the save folder; the default is save/ here.
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SAVE") ?? "save";
        Host.Boot(folder);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Host.Run(line);
            if (output != "") Console.WriteLine(output.TrimEnd());
        }
        Engine.Close();
    }
}
