/*
 * An enum with no named values, so its default is zero.
 */
namespace _ColorSwitchSpinner {
    public enum LevelUpStyle {
    }
}
