using UnityEngine;
using UnityEngine.UI;

namespace _ColorSwitchSpinner {
    public class OnClickCharacter : MonoBehaviour {

        // Marks this character as the selected one.
        public void ChangeOutLine () {
            GetComponent<Outline> ().enabled = true;
        }
    }
}
