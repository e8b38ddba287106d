/*
 * Popup that announces a ready periodic reward and raises OnClaimCLick when its claim button is
 * pressed. ShowView builds a fresh ViewUI, fills in the gem amount, registers with StateManager,
 * and shows the claim button and black backdrop. HideView unregisters the popup and removes the
 * backdrop.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using PelraNex.Periodic;

public class PeriodicView : MonoBehaviour, IPeriodicView {
    public event EventHandler<PeriodicViewEvent.ClaimClickEventArgs> OnClaimCLick;

    [SerializeField] GameObject blackScreenObj;
    [SerializeField] GameObject UIPeriodicView;
    [SerializeField] Text periodicText;
    [SerializeField] GameObject claimObject;
    ViewUI periodicView;

    string rewardString {
        get { return LocalizeFactory.GetText( "PERIODIC" ); }
    }

    private void Awake() {
    }

    public void ShowView( PeriodicGemsModel periodicToClaim ) {
        periodicView = new ViewUI( new UpShowUI( UIPeriodicView ), new UpHideUI( UIPeriodicView ), UIState.Periodic, false );
        gameObject.SetActive( true );
        // Any XXX in the localized text is replaced by the reward, for example 300.
        periodicText.text = rewardString.Replace( "XXX", periodicToClaim.getGemsReward.ToString() );
        periodicView.ShowView();
        StateManager.AddActiveUI( periodicView );
        claimObject.SetActive( true );
        blackScreenObj.SetActive( true );
    }

    public void HideView() {
        StateManager.RemoveActiveUI( periodicView );
        blackScreenObj.SetActive( false );
    }

    public void PeriodicClaimButton() {
        // Hides the claim button before raising the event, so the button cannot be pressed again
        // during the same showing.
        claimObject.SetActive( false );
        OnClaimCLick( this, new PeriodicViewEvent.ClaimClickEventArgs() );
    }

    public void PeriodicCloseButton() {
        HideView();
    }
}
