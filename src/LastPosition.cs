/*
 * Shows the last saved distance in metres when enabled, then straightens the dialog's rotation
 * after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LastPosition : MonoBehaviour
{
    public TextMeshPro DistanceText;
    public Transform Dialog;

    void OnEnable()
    {        
        DistanceText.text = GameData.LastSavedDistance.ToString() + " M";
        StartCoroutine(rotateDialog());
    }

    IEnumerator rotateDialog()
    {
        yield return new WaitForSeconds(1);
        // Sets the world rotation to zero rather than restoring the starting rotation.
        Dialog.eulerAngles = Vector3.zero; 
    }
}
