/*
 * Video ending: closed only, or finished then closed; ClosedOnly is default.
 */
namespace Fentaza.Ads.Sandbox
{
    public enum VideoEndState
    {
        ClosedOnly,
        FinishedAndClosed
    }
}
