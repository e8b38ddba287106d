/*
 * Builds and shows a horizontal list of news cards with a matching row of indicator bars.
 * RegenerateAllNews destroys the old cards and bars, then spawns one card and one bar per news
 * entry. Refresh hands the cards to the snap scroll and toggles the empty-state object.
 * ShowView(list) runs these two steps in that order and then opens the panel. The scroll's index
 * callback, wired in Awake, lights the bar at the snapped index and dims the others, so the card
 * and bar lists must share indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewsView : MonoBehaviour {
    [SerializeField] ViewUI viewUi;
    [SerializeField] GameObject viewObj;
    [SerializeField] Transform newsParentTransform;
    [SerializeField] GameObject newsPrefab;
    [SerializeField] Transform newsBarParentTransform;
    [SerializeField] GameObject newsBarPrefab;
    [SerializeField] DG.Tweening.DOTweenAnimation doTweenAnimation;
    [SerializeField] NewsScroll newsScroll;
    [SerializeField] GameObject objNoNews;
    public GameObject objLoadingNews;

    [SerializeField] List<NewsGameobject> newsGameobjectList = new List<NewsGameobject>();
    [SerializeField] List<NewsBarGameobject> newsBarGameobjectList = new List<NewsBarGameobject>();
    List<News> newsList = new List<News>();

    float spacing = 10;

    void Awake() {
        newsScroll.Init( onIndexNewsChange );
    }

    void onIndexNewsChange( int index ) {
        for( int i = 0 ; i < newsBarGameobjectList.Count ; i++ ) {
            if( i == index )
                newsBarGameobjectList[i].SetActive();
            else
                newsBarGameobjectList[i].SetDeactive();
        }
    }

    GameObject spawnNewsObj() {
        GameObject tempObj = Instantiate( newsPrefab );
        tempObj.transform.SetParent( newsParentTransform );
        // SetParent keeps world scale by default, so the local scale is reset to one to match the
        // parent.
        tempObj.GetComponent<RectTransform>().localScale = Vector3.one;

        float width = tempObj.GetComponent<RectTransform>().sizeDelta.x;
        // Cards are laid out left to right using the count before this card is added. With width
        // 300 and spacing 10, the third card (count 2) sits at x = (300 + 10) * 2 = 620.
        tempObj.GetComponent<RectTransform>().anchoredPosition = new Vector2( ( width + spacing ) * newsGameobjectList.Count, 0 );
        tempObj.GetComponent<RectTransform>().localRotation = Quaternion.Euler( Vector3.zero );

        return tempObj;
    }

    GameObject spawnNewsBarObj() {
        GameObject tempObj = Instantiate( newsBarPrefab );
        tempObj.transform.SetParent( newsBarParentTransform );
        tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
        tempObj.GetComponent<RectTransform>().localRotation = Quaternion.Euler( Vector3.zero );
        return tempObj;
    }

    /// <summary>
    /// Generates all news.
    /// </summary>
    /// <param name="newsList"></param>
    public void ShowView( List<News> newsList ) {
        RegenerateAllNews( newsList );
        Refresh( newsList );
        ShowView();
    }

    /// <summary>
    /// Unregisters the previous viewUi before registering a fresh one built on viewObj.
    /// </summary>
    public void ShowView() {
        StateManager.RemoveActiveUI( viewUi );
        viewUi = new ViewUI( new ShowUI( viewObj ), new HideUI( viewObj ), UIState.News );
        StateManager.AddActiveUI( viewUi );
        viewObj.SetActive( true );
        doTweenAnimation.DORestart( false );
    }

    /// <summary>
    /// Rewinds the tween to its start, then hides the panel and unregisters it.
    /// </summary>
    public void HideView() {
        doTweenAnimation.DORewind();
        viewObj.SetActive( false );
        StateManager.RemoveActiveUI( viewUi );
    }

    /// <summary>
    /// Destroys cards and bars by shared index, using the card count for both lists, then empties
    /// both lists.
    /// </summary>
    public void Reset() {
        int length = newsGameobjectList.Count;
        for( int i = 0 ; i < length ; i++ ) {
            DestroyImmediate( newsGameobjectList[i].gameObject );
            DestroyImmediate( newsBarGameobjectList[i].gameObject );
        }

        newsGameobjectList.Clear();
        newsBarGameobjectList.Clear();
    }

    public void RegenerateAllNews( List<News> newsList ) {
        Reset();

        GameObject newsObj;
        NewsGameobject newsGameobj;
        NewsBarGameobject newsBarGameobj;
        // Each pass adds exactly one card and one bar, which keeps both lists the same length for
        // onIndexNewsChange and Reset.
        for( int i = 0 ; i < newsList.Count ; i++ ) {
            newsObj = spawnNewsObj();
            newsGameobj = newsObj.GetComponent<NewsGameobject>();
            newsGameobj.AsignNews( newsList[i] );
            newsGameobjectList.Add( newsGameobj );

            newsBarGameobj = spawnNewsBarObj().GetComponent<NewsBarGameobject>();
            newsBarGameobjectList.Add( newsBarGameobj );
        }
    }

    /// <summary>
    /// Should run after RegenerateAllNews so the scroll receives the current cards. An empty list
    /// shows the no-news object.
    /// </summary>
    public void Refresh( List<News> newsList ) {
        newsScroll.Refresh( newsGameobjectList );
        this.newsList = newsList;

        if( this.newsList.Count <= 0 )
            objNoNews.SetActive( true );
        else
            objNoNews.SetActive( false );
    }
}
