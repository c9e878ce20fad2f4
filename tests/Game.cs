using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host in a fresh save folder, as a new process would.</summary>
public class Game : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "hill-" + Guid.NewGuid().ToString("N"));
    public string Output = "";

    /// <summary>The game's static fields as a new process has them.</summary>
    static readonly System.Collections.Generic.Dictionary<FieldInfo, object> Statics = typeof(Global).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    public Game(string language = "English") { Start(language); }

    /// <summary>A new start of the program on the same save folder: the game's statics start over.</summary>
    public void Start(string language = "English")
    {
        foreach (var field in Statics) field.Key.SetValue(null, field.Value);
        Host.Boot(Folder);
        Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language);
        Run("frames 3");
    }

    /// <summary>Runs host commands, one a line, and keeps what the game printed.</summary>
    public string Run(string commands)
    {
        var writer = new StringWriter();
        TextWriter old = Console.Out, oldError = Console.Error;
        Console.SetOut(writer);
        Console.SetError(writer);
        try
        {
            foreach (string line in commands.Split('\n')) writer.Write(Host.Run(line));
        }
        finally { Console.SetOut(old); Console.SetError(oldError); }
        Output += writer;
        return writer.ToString();
    }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Find<UnityEngine.UI.Text>(name).text; }

    public void Dispose() { Directory.Delete(Folder, true); }
}
