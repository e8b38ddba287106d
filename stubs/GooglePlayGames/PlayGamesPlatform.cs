// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): activation as the Social platform.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate()
        {
        }
    }
}
