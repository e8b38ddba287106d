/*
 * Half a second after the scene starts, offers a finished periodic tier if one is waiting and no
 * other UI is active. Clicking claim plays the coin animation. When the animation finishes, the
 * controller claims the tier, the view hides and the coins are credited.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PelraNex.Periodic;

public class PeriodicHandler : MonoBehaviour {
    [SerializeField] PeriodicView periodicClaimView;
    [SerializeField] PeriodicGemsModel periodicToClaim;
    [SerializeField] PeriodicAnimationHandler periodicAnimationHandler;

    IEnumerator Start() {
        yield return new WaitForSeconds( 0.5f );
        bool isPeriodicReadyToClaim = PeriodicController.IsPeriodicDone;
		if ( isPeriodicReadyToClaim && !StateManager.IsActiveUI){
            periodicToClaim = PeriodicController.GetPeriodicClaim;
            periodicClaimView.OnClaimCLick += PeriodicClaimView_OnClaimCLick;
            periodicClaimView.ShowView( periodicToClaim );
        }
    }

    private void PeriodicClaimView_OnClaimCLick( object sender, PeriodicViewEvent.ClaimClickEventArgs e ) {
        // periodicToClaim keeps its own reference, so clearing the controller's claim leaves the
        // reward amount intact for ChangeCoin.
        periodicAnimationHandler.StartAnimation( periodicToClaim.getGemsReward, () => {
            PeriodicController.instance.ClaimPeriodic( ( PeriodicGemsModel obj ) => {
                periodicClaimView.HideView();
                GameplayEventsManager.ChangeCoin( periodicToClaim.getGemsReward );
            } );
        } );
    }
}
