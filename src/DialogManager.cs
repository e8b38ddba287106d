/*
 * Shows a short localized speech line above the player, either on a timer while the game is in
 * Play or now and then when the player shoots. Both paths pick a random DIALOG key and go through
 * SetText. SetText resets the timer and starts ShowDialog only when no line is on screen.
 * ShowDialog fades the tween in, waits two seconds, fades it out and clears isShowDialog. UpdateMe
 * adds Time.deltaTime to currentTime, and when the delay is reached it shows a line and picks a
 * new delay.
 */
using UnityEngine;
using System.Collections;

public class DialogManager : OverridableMonoBehaviour
{
    //---------Text---------
    string playerDialogText;

    //---------UI--------
    public UILabel uiDialogText;
    public TweenAlpha dialogTween;

    //------Variable------
    private float currentTime;
    private bool isShowDialog;
    private GameObject playerObj;
    /// <summary>
    /// Highest dialog key number. Random.Range with ints excludes its maximum, so dialogCount + 1
    /// gives keys DIALOG1 to DIALOG25.
    /// </summary>
    public int dialogCount = 25;

    private string[] englishPlayerIdleText = new string[]
    {
       "Pew Pew","Enemy Ahead!","Destroy!","Incoming!","Coming Sons!","HAHA~","Yipiie!","Come Baby!","Wohoo!!","Mampus!","Burn!","Aww", "Roger!"
    };

    private string[] japanPlayerIdleText = new string[]
    {
       "ビーピー！", "この野郎!! (●ω●;)" ,"破壊！","行け〜！","わくわく","ハハー","いいわ！","ぶっとび！ヽ(`∀´)ﾉ","神様！","万歳, 万歳","ぐいぐい","ぺこぺこ", "ラジャー！(°∀°)ゝ"
    };

    private string[] englishPlayerShootText = new string[]
    {
       "Eat That!","Boom!","Watch Out","FIRE!!","Take That!", "Attack!", "Charge!"
    };

    private string[] japanPlayerShootText = new string[]
    {
       "イイネー","ブーン！","見てみろ","ファイヤー","よしっ", "アタック!", "りゃー!"
    };
    /// <summary>
    /// Seconds of Play time before the next timed line. The first wait is 5 seconds; after that it
    /// is re-rolled each time a line is shown.
    /// </summary>
    private float dialogDelay = 5f;
    //-------------------
    
    public override void OnEnable()
    {
        base.OnEnable ();
        GameplayEventsManager.OnPlayerChangeStateEvent += OnPlayerChangeState;
    }

    public override void OnDisable()
    {
        base.OnDisable ();
        GameplayEventsManager.OnPlayerChangeStateEvent -= OnPlayerChangeState;
    }

    void OnPlayerChangeState(PlayerState state)
    {
        if (state == PlayerState.Shoot)
        {
            int i = Random.Range (0, 100);
            // Random.Range(0, 100) gives 0 to 99. Ten of those values (0, 10, ..., 90) pass, so
            // about one shot in ten shows a line.
            if (i % 10 == 0) {
                playerDialogText = I2.Loc.ScriptLocalization.Get ("DIALOG" + Random.Range (1, dialogCount + 1));
                SetText (playerDialogText);
            }
        }
    }

    public override void UpdateMe ()
    {
        // The player object is looked up once and then cached.
        if (playerObj == null) {
            playerObj = GameController.player.gameObject;
        }

        if (!playerObj.activeInHierarchy)
            return;

        // The timer only advances in Play, so time in other states does not count toward the
        // delay.
        if (GameController.currentGameState == GameplayState.Play) {
            currentTime += Time.deltaTime;
        }

        if (currentTime >= dialogDelay) {
            // With int arguments this gives a whole number from 4 to 9 seconds.
            dialogDelay = Random.Range (4, 10);
            playerDialogText = I2.Loc.ScriptLocalization.Get ("DIALOG" + Random.Range (1, dialogCount + 1));
            SetText (playerDialogText);
        }

    
    }

    private void SetText(string value)
    {
        // The timer resets even when a line is already showing, so a shoot line that is not shown
        // still pushes back the next timed line.
        currentTime = 0;
        if (!isShowDialog) {
            isShowDialog = true;
            StartCoroutine (ShowDialog ());
            // The text changes only when a new line starts, so a line on screen is never replaced
            // while it is showing.
            uiDialogText.text = value;
        }
    }

    IEnumerator ShowDialog()
    {
        dialogTween.PlayForward ();
        yield return new WaitForSeconds (2f);
        isShowDialog = false;
        dialogTween.PlayReverse ();
    }


}
