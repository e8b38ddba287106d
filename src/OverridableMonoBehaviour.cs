/*
 * UpdateManager calls UpdateMe while enabled; overrides of OnEnable or OnDisable must call base.
 */
using UnityEngine;

public class OverridableMonoBehaviour : MonoBehaviour {
    public virtual void OnEnable(){
        UpdateManager.AddItem(this);
    }

    public virtual void OnDisable(){
        UpdateManager.RemoveSpecificItem(this);
    }

    public virtual void UpdateMe(){
    }
}
