// Stand-in for the Unity engine's game-service sign-in (Social.localUser): it answers on a later frame.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback)
            {
                Runtime.After(0f, () =>
                {
                    authenticated = signInSucceeds;
                    if (callback != null) callback(authenticated);
                });
            }
        }

        /// <summary>Whether a sign-in succeeds; a test may choose the other outcome.</summary>
        internal static bool signInSucceeds = true;
        static readonly LocalUser user = new LocalUser();
        public static ILocalUser localUser { get { return user; } }
    }
}
