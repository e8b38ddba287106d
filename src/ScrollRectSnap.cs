/*
 * Snaps a horizontal list of items to a center marker. While no drag is active, UpdateMe measures
 * each item's x distance to center and picks the closest item, or the one requested through
 * GoToObject. It then eases parentList toward that item and reports it through onObjChange.
 * StartDrag and EndDrag pause and resume this snapping, with a delay after release; with isLoop
 * set, items that drift beyond rangePosition move to the opposite end, so the list wraps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ScrollRectSnap<T> : OverridableMonoBehaviour where T : MonoBehaviour
{
    #region Private Field Declaration

    [SerializeField]
    private RectTransform parentList;

    [SerializeField]
    private RectTransform center;

    [SerializeField]
    private HorizontalOrVerticalLayoutGroup grid;

    protected T currentObj;

    [SerializeField]
    protected List<T> snapObj;

    [SerializeField]
    protected int indexTarget;

    [SerializeField]
    private float[] distance;

    [SerializeField]
    private float[] distReposition;

    [SerializeField]
    private float minDistance;

    [SerializeField]
    private float rangePosition;

    [SerializeField]
    private float delayToStopDrag;

    [SerializeField]
    private bool isLoop;

    /// <summary>
    /// Spacing between neighbouring items, taken in Refresh from the first two items' anchored x
    /// and truncated to an int; the wrapping assumes that every item shares this spacing.
    /// </summary>
    private int objDistance;

    private bool isDragging;

    private IEnumerator endDrag;

    private bool isGoToObject;

    private int targetGoToObject;
    #endregion

    protected abstract void onObjChange(T currentObj);

    public List<T> getSnapObj
    {
        get
        {
            return snapObj;
        }
    }

    public virtual void Refresh(List<T> snapObjList)
    {
        // An empty list keeps the previous items. A single item keeps the previous spacing, since
        // there is no second item to measure a gap against.
        if (snapObjList.Count <= 0)
        {
            return;
        }

        snapObj = snapObjList;
        // These arrays are indexed by list position, so their length must match snapObj before
        // UpdateMe runs.
        distance = new float[snapObj.Count];
        distReposition = new float[snapObj.Count];

        if(snapObjList.Count <= 1)
        {
            return;
        }
        objDistance = (int)Mathf.Abs(snapObj[1].GetComponent<RectTransform>().anchoredPosition.x -
            snapObj[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    public override void UpdateMe()
    {
        if (isDragging)
        {
            return;
        }

        if (snapObj.Count <= 0)
        {
            return;
        }

        // Calculate distance each object and finding the closest distance to the center
        updateAllDistance();
        updateMinDistance();
        updateIndexTarget();

        // move the list to the target
        updateMoveToTarget();

        // onObjChange runs on every update while snapping is active, not only when the target item
        // changes.
        updateCurrentObj();
    }

    private void updateAllDistance()
    {
        for (int i = 0; i < snapObj.Count; i++)
        {
            // Positive when the item lies left of center, measured in world x, so rangePosition is
            // in world units.
            distReposition[i] = center.GetComponent<RectTransform>().position.x - snapObj[i].GetComponent<RectTransform>().position.x;

            distance[i] = Mathf.Abs(distReposition[i]);

            if (isLoop)
            {
                if (distReposition[i] > rangePosition)
                {
                    float posX = snapObj[i].GetComponent<RectTransform>().anchoredPosition.x;
                    float posY = snapObj[i].GetComponent<RectTransform>().anchoredPosition.y;

                    // Moves the item one full list length to the right; for example, with 5 items
                    // 200 apart the item jumps 1000.
                    snapObj[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((posX + ((float)snapObj.Count * (float)objDistance)), posY);
                }

                if (distReposition[i] < -rangePosition)
                {
                    float posX = snapObj[i].GetComponent<RectTransform>().anchoredPosition.x;
                    float posY = snapObj[i].GetComponent<RectTransform>().anchoredPosition.y;

                    snapObj[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((posX - ((float)snapObj.Count * (float)objDistance)), posY);
                }
            }
        }
    }

    private void updateMinDistance()
    {
        minDistance = Mathf.Min(distance);
    }

    private void updateIndexTarget()
    {
        for (int i = 0; i < snapObj.Count; i++)
        {
            // Ties go to the last matching index, because the loop does not stop at the first
            // match.
            if (minDistance == distance[i])
            {
                if (!isGoToObject)
                {
                    indexTarget = i;
                }
                else
                {
                    // While a GoToObject request is pending, the target is forced to the requested
                    // item, and the request ends once that item is the closest one.
                    indexTarget = targetGoToObject;

                    if (i == targetGoToObject)
                    {
                        isGoToObject = false;
                    }
                }
            }
        }
    }

    private void updateMoveToTarget()
    {
        if (!isDragging)
        {
            // Negating the item's anchored x moves the parent until that item's anchor lies on the
            // parent's origin.
            lerpToTarget(-snapObj[indexTarget].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    private void lerpToTarget(float position)
    {
        // A factor of deltaTime*10 closes about a sixth of the remaining gap per frame at 60
        // frames per second, so the motion eases out.
        float newX = Mathf.Lerp(parentList.anchoredPosition.x, position, Time.deltaTime * 10f);
        parentList.anchoredPosition = new Vector2(newX, parentList.anchoredPosition.y);
    }

    private void updateCurrentObj()
    {
        currentObj = snapObj[indexTarget];
        onObjChange(snapObj[indexTarget]);
    }

    public void GoToObject(T obj)
    {
        isGoToObject = true;
        // obj must be in snapObj; otherwise IndexOf returns -1 and that value becomes the target
        // index.
        targetGoToObject = snapObj.IndexOf(obj);
    }

    public void StartDrag()
    {
        // A release still waiting out its delay must not end this new drag.
        if (endDrag != null)
        {
            StopCoroutine(endDrag);
        }
        isDragging = true;
    }

    public void EndDrag()
    {
        endDrag = _endDrag();
        StartCoroutine(endDrag);
    }

    private IEnumerator _endDrag()
    {
        // Snapping stays paused for delayToStopDrag seconds after release.
        yield return new WaitForSeconds(delayToStopDrag);

        isDragging = false;
    }
}
