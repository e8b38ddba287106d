/*
 * Two callback outcomes, Success or Fail, numbered from 1; zero names neither.
 */
namespace Fentaza.Social.Sandbox
{
    public enum CallbackState
    {
        Success = 1,
        Fail
    }
}
