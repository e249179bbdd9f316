/*
 * Click handler that calls popupController.CheckItSuggestionPopup and returns zero.
 */
using UnityEngine;

public class SuggestionPopupButton : MonoBehaviour, IClickable {

    public PopupController popupController;

    public float Clicked() {
        popupController.CheckItSuggestionPopup();
        return 0f;
    }
}
