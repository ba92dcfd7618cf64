/*
 * Plays rounds in the Game scene and checks each step: the state after loading, starting, dying
 * without a second chance, restarting, hiding the player, and the spinner's scale and turning.
 * Time advances only through Host.Frame, so a deferred destroy or a scene load shows only after
 * the next frame.
 */
using _ColorSwitchSpinner;
using UnityEngine;
using Xunit;

public class GameRoundTests : World {
    [Fact]
    public void SceneStartsInPrepareAndTheNewestGameManagerWins () {
        Load (1);
        Host.Frame (0.1f);
        var game = GameManager.Instance;
        Assert.Equal (GameState.Prepare, game.GameState);
        Assert.True (SoundManager.Instance.menuMusicSource.isPlaying);
        Assert.Equal (game.numberRecovery, game.recoveryCount);
        Assert.Equal (game.targetFrameRate, Application.targetFrameRate);

        // No scene is loading, so this manager wakes at once. The older manager is expected to be
        // gone straight away, and Instance to move to the newer one.
        var newer = new GameObject ("GameManager 2").AddComponent<GameManager> ();
        Assert.False (game.gameObject);
        Assert.Same (newer, GameManager.Instance);
    }

    [Fact]
    public void StartGamePlaysTheMusicAndRemovesTheMenu () {
        var game = Play (premium: false);
        var menu = game.menuObject;
        var sound = SoundManager.Instance;
        Assert.Equal (GameState.Playing, game.GameState);
        Assert.False (sound.menuMusicSource.isPlaying);
        Assert.Same (sound.background, sound.musicSource.clip);
        Assert.True (sound.musicSource.loop && sound.musicSource.isPlaying);
        Assert.False (game.MenuAnimator.enabled);
        // The menu is still there right after StartGame and gone after one frame, as a deferred
        // destroy would leave it.
        Host.Frame (0.1f);
        Assert.False (menu);
        game.StartGame ();
        Assert.Equal (GameState.Playing, game.GameState);
    }

    [Fact]
    public void DeathWithoutASecondChanceIsGameOver () {
        var game = Play (premium: false);
        int count = GameManager.GameCount;
        Scenes.player.Die ();
        Assert.Equal (GameState.GameOver, game.GameState);
        Assert.Equal (count + 1, GameManager.GameCount);
        Assert.False (SoundManager.Instance.musicSource.isPlaying);
        Assert.Contains ("sound cMon", output.ToString ());

        output.GetStringBuilder ().Clear ();
        // With sound switched off, a later death is expected to play no cMon.
        SoundManager.Instance.soundStoped = true;
        Scenes.player.Die ();
        Assert.DoesNotContain ("cMon", output.ToString ());
    }

    [Fact]
    public void RestartReloadsTheSceneStraightIntoPlay () {
        var game = Play (premium: false);
        Scenes.player.Die ();
        int count = GameManager.GameCount;
        game.RestartGame (0.5f);
        // A 0.3-second frame is short of the 0.5-second delay, so the old manager still answers.
        // After 0.6 seconds and one more frame, a new manager is in place.
        Host.Frame (0.3f);
        Assert.Same (game, GameManager.Instance);
        Host.Frame (0.3f);
        Host.Frame (0.1f);
        Assert.NotSame (game, GameManager.Instance);
        Assert.Equal (GameState.Playing, GameManager.Instance.GameState);
        // GameCount is static, so it survives the reload, and the restart is expected not to add
        // to it.
        Assert.Equal (count, GameManager.GameCount);

        Load (1);
        Host.Frame (0.1f);
        Assert.Equal (GameState.Prepare, GameManager.Instance.GameState);
    }

    [Fact]
    public void HideAndShowPlayer () {
        var game = Play (premium: false);
        game.HidePlayer ();
        Assert.False (Scenes.player.gameObject.activeSelf);
        game.ShowPlayer ();
        Assert.True (Scenes.player.gameObject.activeSelf);
        // With no player controller set, hiding is expected to do nothing rather than fail.
        game.playerController = null;
        game.HidePlayer ();
        Assert.True (Scenes.player.gameObject.activeSelf);
    }

    [Fact]
    public void SpinnerKeepsItsWorldScaleAndTurnsAfterItsDelay () {
        Play (premium: false);
        var spinner = Scenes.spinner.transform;
        // The parent Obstacles has scale 2, so a local scale of 0.5 keeps the world scale at 1.
        Assert.Equal (Vector3.one * 0.5f, spinner.localScale);
        Scenes.spinner.StartDelay ();
        Host.Frame (0.05f);
        Host.Frame (0.1f);
        // 0.15 seconds after StartDelay nothing has turned; the next half-second frame expects 45
        // degrees.
        Assert.Equal (0, spinner.localEulerAngles.z);
        Host.Frame (0.5f);
        Assert.Equal (45, spinner.localEulerAngles.z);

        spinner.localScale = Vector3.one * 2;
        Host.Frame (0.1f);
        Host.Frame (0.1f);
        Assert.Equal (Vector3.one * 0.5f, spinner.localScale);
    }
}
