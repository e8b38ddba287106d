/*
 * Snap-scrolling strip of news items that reports the target index, through the callback given to
 * Init, whenever the snapped item changes.
 */
using UnityEngine;
using System;

public class NewsScroll : ScrollRectSnap<NewsGameobject> {
    Action<int> onIndexTargetChange;

    public void Init( Action<int> onIndexTargetChange ) {
        this.onIndexTargetChange = onIndexTargetChange;
    }

    protected override void onObjChange( NewsGameobject currentObj ) {
        if( onIndexTargetChange != null )
            onIndexTargetChange( indexTarget );
    }
}
