using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

// The scripts share statics, as they do in the game, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes from the game's scripts on the engine stand-in and drives them as the host does.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Out = TextWriter.Null;
        Engine.touches = new Touch[0];
        Engine.clicks.Clear();
        Engine.quit = false;
        AdHost.onScreen.Clear();
        UnityEngine.Random.InitState(7);
        game.anuncio = game.activado = false;
    }

    /// <summary>A fight scene: the player at x 0, the relay, the enemy at x 6 and the HUD.</summary>
    protected static (GameObject player, GameObject enemy) Fight(Type player, Type relay, Type enemy)
    {
        var objects = Engine.Load((player, 0), (relay, 0), (enemy, 6), (typeof(barravida), 0));
        return (objects[0], objects[2]);
    }

    protected static void Fingers(params (TouchPhase phase, float x, float y)[] fingers) =>
        Engine.touches = fingers.Select(f => new Touch { phase = f.phase, position = new Vector2(f.x, f.y) }).ToArray();

    protected static void Tap()
    {
        Fingers((TouchPhase.Began, 400, 500));
        Engine.Frame();
        Fingers();
    }

    protected static void Swipe(float dx, float dy)
    {
        Fingers((TouchPhase.Began, 400, 500));
        Engine.Frame();
        Fingers((TouchPhase.Ended, 400 + dx, 500 + dy));
        Engine.Frame();
    }

    protected static void Click(float x, float y)
    {
        Engine.clicks.Add(new Vector2(x, y));
        Engine.Frame();
    }

    /// <summary>The clip the object's Animation plays, or a bool its Animator holds true.</summary>
    protected static bool Plays(GameObject go, string clip) =>
        go.GetComponent<Animation>().IsPlaying(clip) || go.GetComponent<Animator>().GetBool(clip);

    protected static int Count(string name) => Engine.objects.Count(o => o.name == name);

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static bool Lost(GameObject fighter) =>
        (bool)typeof(game).Assembly.GetType(fighter.name).GetField("perdio").GetValue(null);

    /// <summary>Runs frames until the predicate holds, at most the given number; true if it held.</summary>
    protected static bool Until(Func<bool> done, int frames)
    {
        for (int i = 0; i < frames && !done(); i++) Engine.Frame();
        return done();
    }

    /// <summary>Hits the fighter with each name in turn, a second and a half apart, until it has lost.</summary>
    protected static void Beat(GameObject fighter, params string[] names)
    {
        for (int i = 0; i < 200 && !Lost(fighter); i++)
            foreach (var name in names.TakeWhile(_ => !Lost(fighter)))
            {
                Engine.Hit(fighter, name);
                Until(() => Lost(fighter), 90);
            }
    }
}
