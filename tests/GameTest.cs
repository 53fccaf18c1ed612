/*
 * Gives each xUnit test a fresh game: the constructor destroys every object, clears prefs, deletes
 * model.json and redirects console output into log, and Start can write a model file before it
 * boots.
 */
using System;
using System.IO;
using Common.Managers;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the example's scene builders.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Quit();
        PlayerPrefs.DeleteAll();
        File.Delete("model.json");
        Console.SetOut(log);
        Program.RegisterScenes();
    }

    protected void Start(string modelValues = null, int version = 2)
    {
        if (modelValues != null)
            File.WriteAllText("model.json", "{\"version\": " + version + ", \"values\": {" + modelValues + "}}");
        Program.Boot();
    }

    protected static StateMachineManager states => Manager.Get<StateMachineManager>();

    public void Dispose() => File.Delete("model.json");
}
