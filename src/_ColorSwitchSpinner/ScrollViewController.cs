/*
 * Builds the character selection grid under this object from CharacterManager's list and keeps a
 * coin label in step with CoinManager. Start fills the label, then instantiates one tile per
 * character. Each tile gets its lock or price indicators, its sequence number and three sprites,
 * and the current character's tile is stored in the static CurrentSelectChar. Update rewrites the
 * label only when the number shown differs from the coin count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace _ColorSwitchSpinner {
    public class ScrollViewController : MonoBehaviour {

        [SerializeField] public Text coinText;

        private Text coinComponent;
        /// <summary>
        /// Because it is static, one selected tile is shared by every instance of this controller.
        /// </summary>
        public static GameObject CurrentSelectChar;

        // Start is called before the first frame update
        void Start () {

            coinComponent = coinText.GetComponent<Text> ();
            coinComponent.text = CoinManager.Instance.Coins.ToString ();
            GridLayoutCharacter ();
        }

        void GridLayoutCharacter () {
            for (int i = 0; i < CharacterManager.Instance.characters.Length; i++) {
                var obj = Instantiate (CharacterManager.Instance.characters[i].prefabCharacter, transform);
                var characterData = obj.GetComponent<Character> ();
                // Tile children are read by index: 0 to 2 are sprite images, 3 is the price
                // display and 4 is the unlocked marker.
                var priceUI = obj.transform.GetChild (3).gameObject;
                var unlocked = obj.transform.GetChild (4).gameObject;
                // The first character is always unlocked.
                if (i == 0) {
                    characterData.Unlock (true);
                }

                if (i == CharacterManager.Instance.CurrentCharacterIndex) {
                    CurrentSelectChar = obj;
                    obj.GetComponent<OnClickCharacter> ().ChangeOutLine ();
                }

                if (characterData.isFree || characterData.IsUnlocked) {
                    priceUI.SetActive (false);
                    unlocked.SetActive (false);
                } else {
                    // A locked character shows the unlocked marker when it is affordable and the
                    // price otherwise. For example, 100 coins against a price of 150 shows the
                    // price.
                    if (CoinManager.Instance.Coins >= characterData.price) {
                        priceUI.SetActive (false);
                        unlocked.SetActive (true);
                    } else {
                        priceUI.SetActive (true);
                        unlocked.SetActive (false);
                    }
                }

                characterData.characterSequenceNumber = i;

                for (int j = 0; j < 3; j++) {
                    var image = obj.transform.GetChild (j).gameObject;
                    image.GetComponent<Image> ().sprite = CharacterManager.Instance.characters[i].characterSprite[j];
                }
            }
        }
        // Update is called once per frame
        void Update () {

            if (gameObject.activeSelf) {
                int num = 0;
                // A label that is not numeric parses as 0, so it is rewritten unless the coin
                // count is also 0.
                int.TryParse (coinComponent.text, out num);
                if (CoinManager.Instance.Coins != num) {
                    coinComponent.text = CoinManager.Instance.Coins.ToString ();
                }
            }
        }
    }
}
