/*
 * Click handler that closes the suggestion popup through popupController and returns zero.
 */
using UnityEngine;

public class SuggestionPopupClose : MonoBehaviour, IClickable {

    public PopupController popupController;

    public float Clicked() {
        popupController.CloseSuggestionPopup();
        return 0f;
    }
}
