using System;
using System.IO;
using _ColorSwitchSpinner;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty world with the example's scenes; the console is the loudspeaker.
public abstract class World {
    protected readonly StringWriter output = new StringWriter ();

    protected World () {
        Host.Reset ();
        Scenes.Register ();
        Console.SetOut (output);
    }

    // The scene's objects start on the next frame.
    protected static void Load (int sceneBuildIndex) {
        SceneManager.LoadScene (sceneBuildIndex);
        Host.Frame (0);
    }

    // The game scene, after the logo scene when premium is set, with a tap on Play.
    protected static GameManager Play (bool premium, int numberRecovery = 1) {
        if (premium) Load (0);
        Load (1);
        var game = GameManager.Instance;
        game.numberRecovery = numberRecovery;
        Host.Frame (0.1f);
        game.StartGame ();
        return game;
    }
}
