/*
 * Restore outcome, Success or Failed, numbered from 1; zero matches neither.
 */
namespace Fentaza.IAP.Sandbox
{
    public enum RestoreResultState
    {
        Success = 1,
        Failed
    }
}
