/*
 * Scrolls a RectTransform one fixed step per UpdateMe call along a single axis. When looping, it
 * snaps the element back to the origin once it reaches targetMove. StartDrag and EndDrag pause and
 * resume the motion.
 */
using UnityEngine;

public class AutoScrollComponent : OverridableMonoBehaviour
{
    #region Property
    [SerializeField] private float speed;
    [SerializeField] private ScrollType scrollType;
    [SerializeField] private bool isLoop;
    [SerializeField] private float targetMove;
    [SerializeField] private bool isDragging;
    [SerializeField] private RectTransform rectTransform;
    
    private Vector3 runPos = Vector3.one;
    #endregion

    #region Override
    public override void OnEnable()
    {
        base.OnEnable();
        // Each enable restarts from (0, 400), not from the last scrolled position.
        movePosition(new Vector2(0, 400));
    }
    public override void UpdateMe()
    {
        if (isDragging)
        {
            return;
        }
        // The reset test reads the axis being scrolled.
        if (Input.GetKeyDown(KeyCode.A) || (scrollType == ScrollType.HORIZONTAL ? rectTransform.anchoredPosition.x : rectTransform.anchoredPosition.y) >= targetMove)
        {
            // Without isLoop, the position keeps growing past targetMove.
            if (isLoop)
            {
                movePosition(Vector2.zero);

            }

        }
        if (scrollType == ScrollType.HORIZONTAL)
        {
            runPos = new Vector2(rectTransform.anchoredPosition.x + speed, rectTransform.anchoredPosition.y);
        }else
        {
            runPos = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + speed);
        }
            movePosition(runPos);

    }
    #endregion
    #region Private Methods
    private void movePosition(Vector2 targetPosition)
    {
       rectTransform.anchoredPosition = targetPosition;
    }
    public void StartDrag()
    {
        isDragging = true;
    }

    public void EndDrag()
    {
        isDragging = false;
    }
    #endregion
}
