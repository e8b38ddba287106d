/*
 * Calls UpdateMe on registered OverridableMonoBehaviours from one Unity Update, so they need no
 * Update of their own. The registry is a static list shared by all instances. Each active
 * UpdateManager therefore runs every item once per frame, and with none in the scene nothing
 * updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpdateManager : MonoBehaviour
{
    private static List<OverridableMonoBehaviour> array = new List<OverridableMonoBehaviour>(100);
    private static int count = 0;

    public static void AddItem(OverridableMonoBehaviour behaviour){
        AddItemToArray(behaviour);
    }

    public static void RemoveSpecificItem(OverridableMonoBehaviour behaviour){
        RemoveSpecificItemFromArray(behaviour);
    }

    public static void RemoveSpecificItemAndDestroyIt(OverridableMonoBehaviour behaviour){
        RemoveSpecificItemFromArray(behaviour);
        Destroy(behaviour.gameObject);
    }

    private static void AddItemToArray(OverridableMonoBehaviour behaviour){
        // Duplicates are ignored, so re-enabling never registers an item twice.
        if (!array.Contains(behaviour))
            array.Add(behaviour);

        count = array.Count;
    }

    private static void RemoveSpecificItemFromArray(OverridableMonoBehaviour behaviour){
        if (array.Contains(behaviour))
            array.Remove(behaviour);

        count = array.Count;
    }

    private void Update()
    {
        if (count > 0)
        {
            for (int x = 0; x < array.Count; x++)
            {
                // Skips entries whose object was destroyed without being removed.
                if(array[x] != null)
                    array[x].UpdateMe();
            }
        }
    }
}
