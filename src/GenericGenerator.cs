/*
 * Builds one UI item per model. refreshList destroys the current items, then addObj does the rest
 * for each model: it instantiates the prefab under transformParent, resets its transform, passes
 * the model to the prefab's T component through GenericObj.Init and records the item in objList.
 * Subclasses can override each step, and callers read the built items through getObjList.
 */
using System.Collections.Generic;
using UnityEngine;

public class GenericGenerator<T, U> : MonoBehaviour where T : GenericObj<U>
{
    public RectTransform transformParent;

    public GameObject objPrefab;

    [SerializeField]
    protected List<T> objList = new List<T>();

    [SerializeField]
    protected List<U> modelObjList = new List<U>();

    public List<T> getObjList { get { return objList; } }

    public virtual void Init(List<U> modelObjList)
    {
        refreshList(modelObjList);
    }

    protected virtual void refreshList(List<U> modelObjList)
    {
        // Destroy takes effect at the end of the frame, so the old items still exist while the new
        // ones are added; clearing the list leaves only the new ones in it.
        for (int i = 0; i < objList.Count; i++)
        {
            Destroy(objList[i].gameObject);
        }
        objList.Clear();

        for (int i = 0; i < modelObjList.Count; i++)
        {
            addObj(transformParent, modelObjList[i]);
        }
    }

    protected virtual void addObj(RectTransform parent, U model)
    {
        var obj = Instantiate(objPrefab);
        // SetParent keeps the world transform by default, so scale, position and rotation are
        // reset afterwards to place the item at the parent's anchor.
        obj.transform.SetParent(parent.transform);
        obj.GetComponent<RectTransform>().localScale = Vector3.one;
        obj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        obj.GetComponent<RectTransform>().localRotation = Quaternion.Euler(Vector3.zero);

        // The prefab must carry a T component; otherwise GetComponent returns null and the Init
        // call below throws.
        var objScript = obj.GetComponent<T>();
        objScript.Init(model);

        objList.Add(objScript);
    }
}

public abstract class GenericObj<T> : MonoBehaviour
{
    [SerializeField]
    protected T model;

    public abstract T getModel { get; }

    public virtual void Init(T model)
    {
        this.model = model;
    }
}
