/*
 * Init outcome, Success or Error, numbered from 1; zero names neither.
 */
namespace Fentaza.IAP.Sandbox
{
    public enum InitResultState
    {
        Success = 1,
        Error
    }
}
