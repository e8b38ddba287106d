// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): activation as the Social platform.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        /// <summary>
        /// True once Activate has made Play Games the active Social platform.
        /// </summary>
        internal static bool activated;

        public static void Activate()
        {
            activated = true;
        }
    }
}
