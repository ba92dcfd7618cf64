/*
 * Walks through the logo scene: its four sound events, a fade to itself, then a fade to the Game
 * scene. It also checks that the premium manager outlives the load.
 */
using System;
using System.Linq;
using _ColorSwitchSpinner;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LogoSceneTests : World {
    [Fact]
    public void LogoPlaysItsSoundsThenFadesToTheGameScene () {
        Load (0);
        var premium = PremiumFeaturesManager.Instance;
        foreach (var logoEvent in new[] { "playGarbemexLogo", "play3lanviRa", "play3lanviRa2", "play3lanviRa3" }) {
            Scenes.levelChanger.gameObject.SendMessage (logoEvent);
        }
        // Each expected line is what AudioSource prints, at the camera position set in
        // Scenes.Logo.
        var sounds = new[] { "mibebex", "lanvira", "lanvira", "lanvira" }.Select (clip => $"  sound {clip} at (0, 1, -10), volume 0.75");
        Assert.Equal (sounds, output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));

        Scenes.levelChanger.FadeToLevel (0);
        Scenes.levelChanger.OnFadeComplete ();
        Host.Frame (0.1f);
        Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);

        Scenes.levelChanger.FadeToLevel (1);
        Host.Frame (0.1f);
        // FadeToLevel alone only sets the fadeout trigger; the scene changes after OnFadeComplete.
        Assert.Equal ("fadeout", Scenes.levelChanger.animator.trigger);
        Assert.Equal ("Logo", SceneManager.GetActiveScene ().name);

        Scenes.levelChanger.OnFadeComplete ();
        Host.Frame (0.1f);
        Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
        // A destroyed object converts to false, so this asserts that the manager survived the
        // load.
        Assert.True (premium);
    }
}
