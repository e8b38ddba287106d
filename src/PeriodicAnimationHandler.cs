/*
 * Plays the coin-burst animation for a periodic reward. StartAnimation punches and then shrinks
 * the start icon. A coroutine then spawns totalSpawnObject coins at random points around the icon
 * and flies them to the coin counter, playing a coin sound on each arrival. It ticks the counter
 * text up in equal shares, snaps it to GameData.Coin plus the reward, destroys the coins, calls
 * onAnimationDone and restores the icon's scale. coinObjs is recreated on each start and is shared
 * by the spawn and move steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PelraNex.Utils;
using System;
using DG.Tweening;

public class PeriodicAnimationHandler : MonoBehaviour {
    [SerializeField] GameObject coinObj;
    [SerializeField] Transform startTransform;
    [SerializeField] Transform endTransform; // coin ui transform
    [SerializeField] int totalSpawnObject;
    [SerializeField] float radiusSpawn;

    [SerializeField] List<GameObject> coinObjs;
    [SerializeField] Text playerCoinText;
    [SerializeField] int totalGems;

    public void StartAnimation( int totalGems, Action onAnimationDone = null ) {
        // A fresh list is made on every call. The coroutine receives this same list, which
        // doSpwanAnimation fills through the field.
        coinObjs = new List<GameObject>();
        this.totalGems = totalGems;
        startTransform.DOPunchScale( new Vector3( 2f, 2f, 2f ), 0.25f, 10, 1f )
        .OnComplete( () => {
            startTransform.DOScale( Vector3.zero, 0.25f );
        } );

        StartCoroutine( doPlayAnimation( coinObjs, onAnimationDone ) );
    }

    IEnumerator doPlayAnimation( List<GameObject> coinObjs, Action onAnimationDone = null ) {
        yield return doSpwanAnimation();

        yield return doMoveAnimation( coinObjs, onAnimationDone );
    }

    IEnumerator doSpwanAnimation() {
        // Yields once before spawning, so the coins appear on a later frame than the punch tween's
        // start.
        yield return new WaitForSeconds( 0f );

        for( int i = 0 ; i < totalSpawnObject ; i++ ) {
            GameObject obj = instantiateCoinObj( coinObj, getRandomPosition( startTransform.position, radiusSpawn ), Quaternion.identity );
            coinObjs.Add( obj );
        }
    }

    IEnumerator doMoveAnimation( List<GameObject> coinObjs, Action onAnimationDone = null ) {
        yield return new WaitForSeconds( 0.75f );
        for( int i = 0 ; i < totalSpawnObject ; i++ ) {
            coinObjs[i].GetComponent<RectTransform>().DOMove( endTransform.position, 0.5f ).OnComplete( () => {
                AudioManager.PlaySFX( AudioName.SFX_Coin );
            } );
            yield return new WaitForSeconds( 0.01f );
        }
        for( int i = 0 ; i < totalSpawnObject ; i++ ) {
            yield return new WaitForSeconds( 0.01f );
            // Adds the integer share per coin. Rewarding 1000 gems over 30 coins adds 33 per tick,
            // or 990 in total. The final assignment below makes up the dropped remainder. The
            // counter text must hold a plain integer for int.Parse.
            playerCoinText.text = ( int.Parse( playerCoinText.text ) + ( totalGems / totalSpawnObject ) ).ToString();
        }

        // GameData.Coin has not yet been credited with the reward at this point, because the
        // reward is added through the completion callback invoked below.
        playerCoinText.text = ( GameData.Coin + totalGems ).ToString();
        endTransform.gameObject.transform.localScale = Vector3.one;
        yield return new WaitForSeconds( 0.6f );

        int loop = coinObjs.Count;
        for( int i = 0 ; i < loop ; i++ ) {
            // Always removes index 0, which is why the count is captured before the loop.
            DestroyImmediate( coinObjs[0] );
            coinObjs.RemoveAt( 0 );
        }

        yield return new WaitForSeconds( 0.1f );

        if( onAnimationDone != null )
            onAnimationDone();

        // The callback runs before the start icon's scale is restored.
        resetAll();
    }

    void resetAll() {
        startTransform.localScale = Vector3.one;
    }

    GameObject instantiateCoinObj( GameObject prefab, Vector3 pos, Quaternion rotation ) {
        var newObj = Instantiate( prefab, pos, rotation ) as GameObject;
        newObj.transform.SetParent( GameObject.Find( "UIGame" ).transform );
        newObj.transform.localScale = Vector3.one;

        return newObj;
    }

    Vector3 getRandomPosition( Vector3 startPos, float radius ) {
        float x, y;
        // The horizontal spread is radius/2 and the vertical spread radius/3 on each side. A
        // radius of 300 places coins within ±150 in x and ±100 in y of the start.
        float halfRadius = radius / 2f;
        float halfRadiusY = radius / 3f;
        x = UnityEngine.Random.Range( startPos.x - halfRadius, startPos.x + halfRadius );
        y = UnityEngine.Random.Range( startPos.y - halfRadiusY, startPos.y + halfRadiusY );

        return new Vector3( x, y );
    }
}
