/*
 * Base for the scene tests. The constructor clears engine state and saves, fixes the random seed,
 * registers scenes and routes console output into log. Dispose fails the test if any script error
 * was recorded. The helpers find objects by name and tap them at their world position.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh game: no saves, a fixed seed, the example's scenes registered; no script
// may have thrown by its end.
public abstract class GameTest : System.IDisposable
{
    protected StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // A fixed seed makes random spawns such as crits fall on the same frames in every run.
        Random.InitState(7);
        Scenes.Register();
        // The tests search this captured console text for the reports the game prints.
        System.Console.SetOut(log);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
    }

    protected static void Load(string scene)
    {
        // Scene names are mapped to their registered index. The extra frame lets start-up code run
        // before the asserts.
        Engine.Load(Engine.levels.FindIndex(l => l.Key == scene));
        Engine.Frame();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
    protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
    protected static string Sprite(string name) { return Get<SpriteRenderer>(name).sprite.name; }

    protected static void Tap(string name, int times = 1)
    {
        Vector3 p = Find(name).transform.position;
        for (int i = 0; i < times; i++) Engine.Click(p.x, p.y);
    }
}
