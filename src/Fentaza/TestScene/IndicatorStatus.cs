/*
 * Three indicator states; Error is zero, so it is the default value.
 */
namespace Fentaza.TestScene
{
    public enum IndicatorStatus
    {
        Error,
        Idle,
        Success
    }
}
