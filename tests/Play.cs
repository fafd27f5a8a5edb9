// Starts the game through the host as a player does, with fresh saved preferences and the static
// state a new run starts with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly List<(FieldInfo, object)> statics = new List<(FieldInfo, object)>();

    static Play()
    {
        foreach (Type t in typeof(Worm).Assembly.GetTypes().Concat(typeof(Time).Assembly.GetTypes()))
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) statics.Add((f, f.GetValue(null)));
    }

    /// <summary>A new run at the menu: the saved preferences are those given.</summary>
    public static void Menu(params (string, int)[] prefs)
    {
        foreach ((FieldInfo f, object v) in statics) f.SetValue(null, v);
        Engine.Errors.Clear();
        AdColony.Requests.Clear();
        Input.gyro = new Gyroscope();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "worm-tests", "prefs.txt");
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Host.Boot();
    }

    /// <summary>A run of the map from the picker, the tutorial seen, the spawn points left on or off.</summary>
    public static void Map(string map, bool spawning = false, params (string, int)[] prefs)
    {
        Menu(prefs.Concat(new[] { ("tutorial.used", 1), ("cemeterylock", 1) }).ToArray());
        Do("click PLAY");
        Do(map == "desert" ? "tap 160 299" : "tap 400 299");
        Assert.Equal(map, Application.loadedLevelName);
        if (!spawning)
            foreach (GameObject o in Engine.Objects)
                if (o.name.StartsWith("Spawn") || o.name.StartsWith("spawnpoint")) o.SetActive(false);
    }

    /// <summary>Carries out a host command; the scripts must throw nothing.</summary>
    public static string Do(string command)
    {
        string output = Host.Do(command);
        Assert.Empty(Engine.Errors);
        return output;
    }

    public static IEnumerable<T> All<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);
    }

    public static T One<T>() where T : Component { return All<T>().Single(); }

    /// <summary>Places a copy of a template and returns it.</summary>
    public static T Spawn<T>(string name, float x, float z) where T : Component
    {
        HashSet<T> before = new HashSet<T>(All<T>());
        Do("spawn " + name + " " + x + " " + z);
        return All<T>().Single(c => !before.Contains(c));
    }

    public static bool Shown(string text) { return GUI.LastFrame.Any(c => c.text == text); }

    public static float Hp { get { return (float)typeof(Worm).GetField("currentHp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(global::Worm.Instance); } }
    public static float Exp { get { return (float)typeof(Worm).GetField("exp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(global::Worm.Instance); } }
}
