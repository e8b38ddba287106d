/*
 * Closes the top UI view through StateManager when the back button is clicked.
 */
using UnityEngine;

public class BackButtonComponent : MonoBehaviour
{
    private void Start()
    {
    }

    public void OnBackButtonClick()
    {
        StateManager.PopActiveUI();
    }

}
