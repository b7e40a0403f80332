// The start: a short console program that does the Unity player's part for the game's first scene.
// It lays out the scene (the main camera, the GameManager with the HUD texts its Awake writes, and
// the splash screen), runs the player loop, and prints what the game logs and the scene it asks for.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 30;
        EngineLoop.sceneLoader = level => Console.WriteLine("The game asks for scene " + level + ".");
        GameManager manager = FirstScene.Build();
        for (int i = 0; i < frames; i++) EngineLoop.Frame();
        Console.WriteLine("Screen: " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? ", full screen" : ""));
        Console.WriteLine("Scenes loaded: " + string.Join(", ", Application.levelsLoaded));
        Console.WriteLine("GameManager kept across the load: " + (manager ? "yes" : "no") + "; money " + manager.Money + ", chapter one level " + manager.Level + ", chapter two bought: " + manager.ChapterTwoBoughtTrue);
        return EngineLoop.exceptions.Count == 0 ? 0 : 1;
    }
}

/// <summary>The game's first scene, as the Unity player would load it.</summary>
public static class FirstScene
{
    public static GameManager Build()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GameManager manager = AddScript<GameManager>("GameManager", m =>
        {
            foreach (var field in typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(TextMesh)))
            {
                GameObject text = new GameObject(field.Name);
                text.transform.parent = m.transform;
                field.SetValue(m, text.AddComponent<TextMesh>());
            }
            m.MoneyBK = new GameObject("MoneyBK");
            m.MoneyBK.transform.parent = m.transform;
            m.MoneyBK.AddComponent<MeshRenderer>();
        });
        AddScript<SplashScreen>("SplashScreen", s => { });
        return manager;
    }

    /// <summary>A new object with the script, its fields set before it wakes, as a scene file does.</summary>
    public static T AddScript<T>(string name, Action<T> setFields) where T : MonoBehaviour
    {
        GameObject g = new GameObject(name);
        g.active = false;
        T script = g.AddComponent<T>();
        setFields(script);
        g.active = true;
        return script;
    }
}
