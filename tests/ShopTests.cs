/*
 * Checks the shop items that the Game scene builds from CharacterManager: the coin text, the
 * markers, the outline, the order numbers and the images, plus a free character's item.
 */
using _ColorSwitchSpinner;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : World {
    [Fact]
    public void ShopShowsTheCoinsAndEachCharacter () {
        Load (1);
        // Set before the frame, so the shop sees character 2 as the current one.
        CharacterManager.Instance.CurrentCharacterIndex = 2;
        Host.Frame (0.1f);
        var items = Scenes.shop.transform;
        var characters = CharacterManager.Instance.characters;
        Assert.Equal ("50", Scenes.shop.coinText.text);
        Assert.Equal (characters.Length, items.childCount);
        // With 50 coins: red costs 0 and is unlocked, so it shows no marker; green costs 30,
        // within reach, so it shows the unlock marker; blue costs 100, so it shows the price
        // label.
        bool[] price = { false, false, true }, unlock = { false, true, false };
        for (int i = 0; i < items.childCount; i++) {
            var item = items.GetChild (i);
            Assert.Equal (price[i], item.GetChild (3).gameObject.activeSelf);
            Assert.Equal (unlock[i], item.GetChild (4).gameObject.activeSelf);
            Assert.Equal (i == 2, item.GetComponent<Outline> ().enabled);
            Assert.Equal (i, item.GetComponent<Character> ().characterSequenceNumber);
            for (int j = 0; j < 3; j++) {
                Assert.Same (characters[i].characterSprite[j], item.GetChild (j).GetComponent<Image> ().sprite);
            }
        }
        Assert.True (items.GetChild (0).GetComponent<Character> ().IsUnlocked);
        // The static selection is expected to point at the current character's item.
        Assert.Same (items.GetChild (2).gameObject, ScrollViewController.CurrentSelectChar);

        CoinManager.Instance.Coins = 7;
        // The coin text follows Coins on the next frame.
        Host.Frame (0.1f);
        Assert.Equal ("7", Scenes.shop.coinText.text);
    }

    [Fact]
    public void FreeCharacterShowsNoMarker () {
        Load (1);
        // Setting isFree on the prefab before the frame hides both markers, even though 100 is
        // more than the 50 coins held.
        CharacterManager.Instance.characters[2].prefabCharacter.GetComponent<Character> ().isFree = true;
        Host.Frame (0.1f);
        var item = Scenes.shop.transform.GetChild (2);
        Assert.False (item.GetChild (3).gameObject.activeSelf || item.GetChild (4).gameObject.activeSelf);
    }
}
