/*
 * Checks how the premium manager sets up the ad runtime and the second chance a first death can
 * grant: the state, the recovery count, the game count and a paused spinner. It then checks what
 * each later death gives under several recovery settings.
 */
using _ColorSwitchSpinner;
using EasyMobile;
using UnityEngine;
using Xunit;

public class SecondChanceTests : World {
    [Fact]
    public void PremiumFeaturesStartTheAdsRuntimeAndOutlastSceneLoads () {
        Load (0);
        var premium = PremiumFeaturesManager.Instance;
        Assert.True (RuntimeManager.IsInitialized ());
        Load (1);
        // A second premium manager added in the Game scene is expected to be gone after one frame,
        // leaving the first as Instance.
        var second = new GameObject ("PremiumFeaturesManager 2").AddComponent<PremiumFeaturesManager> ();
        Host.Frame (0.1f);
        Assert.False (second);
        Assert.True (premium);
        Assert.Same (premium, PremiumFeaturesManager.Instance);
    }

    [Fact]
    public void PremiumFeaturesOffLeaveTheAdsRuntimeAlone () {
        // Added after Logo and Game, this scene gets build index 2.
        Host.AddScene ("Premium off", () => new GameObject ("Premium").AddComponent<PremiumFeaturesManager> ().enablePremiumFeatures = false);
        Load (2);
        Assert.False (RuntimeManager.IsInitialized ());
    }

    [Fact]
    public void FirstDeathGivesASecondChance () {
        var game = Play (premium: true);
        var spinner = Scenes.spinner;
        spinner.StartDelay ();
        Host.Frame (0.2f);
        int count = GameManager.GameCount;
        Scenes.player.Die ();
        Assert.Equal (GameState.PreGameOver, game.GameState);
        Assert.Equal (count, GameManager.GameCount);
        Assert.Equal (0, game.recoveryCount);
        Assert.False (SoundManager.Instance.musicSource.isPlaying);
        Assert.Contains ("sound cMon", output.ToString ());
        Host.Frame (0.5f);
        // In PreGameOver the spinner is expected to stand still through half a second.
        Assert.Equal (0, spinner.transform.localEulerAngles.z);

        game.StartGame ();
        Host.Frame (0.5f);
        // After StartGame the spinner turns 45 degrees in half a second, and with recoveryCount at
        // 0 the next death ends the game.
        Assert.Equal (45, spinner.transform.localEulerAngles.z);
        Scenes.player.Die ();
        Assert.Equal (GameState.GameOver, game.GameState);
        Assert.Equal (count + 1, GameManager.GameCount);
    }

    /// <summary>
    /// Premium with -1 grants a second chance on both deaths, premium with 0 grants none, and 1
    /// without premium grants none either.
    /// </summary>
    [Theory]
    [InlineData (true, -1, GameState.PreGameOver)]
    [InlineData (true, 0, GameState.GameOver)]
    [InlineData (false, 1, GameState.GameOver)]
    public void EachDeathFollowsTheRecoveryRules (bool premium, int numberRecovery, GameState afterDeath) {
        var game = Play (premium, numberRecovery);
        for (int death = 0; death < 2; death++) {
            Scenes.player.Die ();
            Assert.Equal (afterDeath, game.GameState);
            game.StartGame ();
        }
    }
}
