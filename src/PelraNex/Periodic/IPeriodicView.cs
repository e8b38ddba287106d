/*
 * View that shows a PeriodicGemsModel, hides, and reports claim clicks through an event.
 */
using System;


namespace PelraNex.Periodic
{
    public interface IPeriodicView
    {
        void ShowView(PeriodicGemsModel periodicModel);

        void HideView();

        event EventHandler<PeriodicViewEvent.ClaimClickEventArgs> OnClaimCLick;
    }
}
