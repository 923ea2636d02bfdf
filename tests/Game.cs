using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene on a fresh PlayerPrefs file, driven by a player's typed lines. The engine
/// stand-in's state is shared, so the tests run one at a time.
/// </summary>
public sealed class Game : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(log);
        Start();
    }

    void Start()
    {
        Scene.Build();
        EngineHost.Step();
    }

    /// <summary>Quits the game and starts it again on the same saved progress.</summary>
    public void Restart()
    {
        EngineHost.Quit();
        Start();
    }

    public void Do(params string[] lines)
    {
        foreach (string line in lines) Session.Run(line);
    }

    public string Log { get { return log.ToString(); } }

    public static GameObject Find(string name) { return EngineHost.Find(name); }

    public static T Get<T>(string name) { return EngineHost.Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    public static bool Shown(string name) { return EngineHost.Find(name).activeInHierarchy; }

    public static float Coins { get { return scriptCoinSystem.Instance.GetSetCoinDataReference.SetGetCurrentCoin; } }

    public static scriptVehicleData Car(string name) { return Get<scriptVehicleUpgradedInfo>(name).ReturnVehicleClassReferece; }

    public void BuyFirstCar() { Do("tap Menu ShowGarageMenu true", "tap Buttons CarBuyButton"); }

    /// <summary>A quick race from the race menu, the player crossing the line first after the seconds given, up to the end menu.</summary>
    public void QuickRaceWon(int seconds = 5)
    {
        Do("tap Menu ShowRaceMenu true", "tap SceneControl QuickRace", "tick " + seconds, "cross Player FinishLine", "tick 3");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
