// The start: plays the engine's part. It creates each scene's objects as the scene would hold
// them, then plays the frames and the taps, one line a step.
using System;
using _ColorSwitchSpinner;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static handles on the objects each scene builds. Each scene build overwrites them, so the
/// example and the tests always reach the current level changer, player, spinner and shop without
/// searching.
/// </summary>
public static class Scenes {
    public static LevelChanger levelChanger;
    public static PlayerController player;
    public static RotateObject spinner;
    public static ScrollViewController shop;

    /// <summary>
    /// Build order sets the indexes: Logo is 0 and Game is 1, which LoadScene(0) and the tests'
    /// scene numbers rely on. Calling this twice would add both scenes again.
    /// </summary>
    public static void Register () {
        Host.AddScene ("Logo", Logo);
        Host.AddScene ("Game", Game);
    }

    static void Logo () {
        var camera = new GameObject ("Main Camera");
        // The logo test expects every logo sound at this position, (0, 1, -10).
        camera.transform.position = new Vector3 (0, 1, -10);
        var logo = new GameObject ("Logo");
        levelChanger = logo.AddComponent<LevelChanger> ();
        levelChanger.animator = logo.AddComponent<Animator> ();
        levelChanger.mainCamera = camera.AddComponent<Camera> ();
        levelChanger.mibebex = new AudioClip { name = "mibebex" };
        levelChanger.lanvira = new AudioClip { name = "lanvira" };
        new GameObject ("PremiumFeaturesManager").AddComponent<PremiumFeaturesManager> ();
    }

    static void Game () {
        var sound = new GameObject ("SoundManager").AddComponent<SoundManager> ();
        sound.menuMusicSource = sound.gameObject.AddComponent<AudioSource> ();
        // The clip is set before any Awake runs, since the scene's objects wake only once this
        // builder returns. So the menu source starts playing when it wakes.
        sound.menuMusicSource.clip = new AudioClip { name = "menu" };
        sound.musicSource = sound.gameObject.AddComponent<AudioSource> ();
        sound.effectSource = sound.gameObject.AddComponent<AudioSource> ();
        sound.background = new AudioClip { name = "background" };
        sound.cMon = new AudioClip { name = "cMon" };
        new GameObject ("ScoreManager").AddComponent<ScoreManager> ();
        new GameObject ("AdDisplayer").AddComponent<AdDisplayer> ();

        var menu = new GameObject ("Menu");
        player = new GameObject ("Player").AddComponent<PlayerController> ();
        var game = new GameObject ("GameManager").AddComponent<GameManager> ();
        game.MenuAnimator = menu.AddComponent<Animator> ();
        game.menuObject = menu;
        game.playerController = player;

        var obstacles = new GameObject ("Obstacles");
        // The Obstacles scale of 2 is why the tests expect the spinner's local scale of 0.5, which
        // gives a world scale of 1.
        obstacles.transform.localScale = Vector3.one * 2;
        spinner = new GameObject ("Spinner").AddComponent<RotateObject> ();
        spinner.transform.parent = obstacles.transform;

        // With 50 coins against prices 0, 30 and 100, the tests expect the shop to show no marker,
        // the unlock marker and the price label in turn.
        new GameObject ("CoinManager").AddComponent<CoinManager> ().Coins = 50;
        var characters = new GameObject ("CharacterManager").AddComponent<CharacterManager> ();
        characters.characters = new[] { Character ("red", 0), Character ("green", 30), Character ("blue", 100) };
        shop = new GameObject ("Content").AddComponent<ScrollViewController> ();
        shop.coinText = new GameObject ("Coins").AddComponent<Text> ();
    }

    // A character prefab: images at children 0 to 2, the price label at 3, the unlock marker at 4.
    static CharacterEntry Character (string name, int price) {
        var prefab = new GameObject (name);
        prefab.AddComponent<Character> ().price = price;
        prefab.AddComponent<OnClickCharacter> ();
        prefab.AddComponent<Outline> ().enabled = false;
        var sprites = new Sprite[3];
        // Five children are made, but only the first three get an Image and a sprite. Children 3
        // and 4 stay bare objects that the shop items show or hide.
        for (int i = 0; i < 5; i++) {
            var child = new GameObject (name + " " + i);
            child.transform.parent = prefab.transform;
            if (i < 3) {
                child.AddComponent<Image> ();
                sprites[i] = new Sprite { name = child.name };
            }
        }
        return new CharacterEntry { prefabCharacter = prefab, characterSprite = sprites };
    }
}

public static class Program {
    public static void Main () {
        Scenes.Register ();
        // LoadScene only records the index; the Step after it plays the frame whose end builds the
        // Logo scene.
        SceneManager.LoadScene (0);
        Step ("start", 0);
        // These names are sent the way an animation clip fires its events, half a second apart.
        foreach (var logoEvent in new[] { "playGarbemexLogo", "play3lanviRa", "play3lanviRa2", "play3lanviRa3" }) {
            Scenes.levelChanger.gameObject.SendMessage (logoEvent);
            Step (logoEvent, 0.5f);
        }
        // FadeToLevel only triggers the fade; the Game scene loads after OnFadeComplete, at the
        // end of the next frame.
        Scenes.levelChanger.FadeToLevel (1);
        Step ("FadeToLevel(1)", 0.5f);
        Scenes.levelChanger.OnFadeComplete ();
        Step ("OnFadeComplete", 0.1f);
        // The Game scene's behaviours first get Start in this frame, and the shop items are read
        // only after it.
        Step ("first frame", 0.1f);
        for (int i = 0; i < Scenes.shop.transform.childCount; i++) {
            var item = Scenes.shop.transform.GetChild (i);
            // Child 3 is the price label and child 4 the unlock marker; an item showing neither
            // prints none.
            var marker = item.GetChild (3).gameObject.activeSelf ? "price" : item.GetChild (4).gameObject.activeSelf ? "unlock" : "none";
            Console.WriteLine ($"  shop item {i}: marker {marker}, outlined {item.GetComponent<Outline> ().enabled}");
        }

        GameManager.Instance.StartGame ();
        Scenes.spinner.StartDelay ();
        Step ("tap Play", 0.1f);
        Step ("spinner", 0.5f);
        Scenes.player.Die ();
        Step ("player hit", 0.5f);
        GameManager.Instance.StartGame ();
        Step ("tap Play again", 0.5f);
        Scenes.player.Die ();
        Step ("player hit again", 0.5f);
        // The frames after it let the restart's delay pass before the reloaded scene is printed.
        GameManager.Instance.RestartGame (1);
        Step ("RestartGame(1)", 0.5f);
        Step ("waiting", 0.5f);
        Step ("reloaded", 0.1f);
    }

    /// <summary>
    /// Plays one frame of the given length, then prints the scene. GameManager.Instance is null
    /// until the Game scene first loads, and from then on the line also prints the state, the
    /// counters, the spinner angle and the coin text.
    /// </summary>
    static void Step (string step, float seconds) {
        Host.Frame (seconds);
        var game = GameManager.Instance;
        Console.WriteLine ($"{step}: scene {SceneManager.GetActiveScene ().name}" + (game == null ? "" :
            $", state {game.GameState}, GameCount {GameManager.GameCount}, recoveryCount {game.recoveryCount}, " +
            $"spinner at {Scenes.spinner.transform.localEulerAngles.z}, coins {Scenes.shop.coinText.text}"));
    }
}
