/*
 * The states of a round; the tests expect Prepare on load and PreGameOver for a second chance.
 */
namespace _ColorSwitchSpinner {
    public enum GameState {
        Prepare,
        Playing,
        PreGameOver,
        GameOver
    }
}
