// Stand-in for the Fentaza social-sharing SDK (Fentaza.Social.TTSocial): posts answer on a later frame from the Sandbox CallbackState.
using System;
using Fentaza.Core;
using Fentaza.Social.EventArg;
using Fentaza.Social.Sandbox;
using UnityEngine;

namespace Fentaza.Social.EventArg
{
    public class SocialResult : EventArgs
    {
        public bool IsSuccess { get; private set; }

        public SocialResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}

namespace Fentaza.Social
{
    public static class TTSocial
    {
        /// <summary>
        /// Calls back on a later frame; succeeds only when the network's state is Success and the
        /// request has what it needs.
        /// </summary>
        private static void Answer(CallbackState state, bool requestValid, Action<SocialResult> callback, Action onSuccess)
        {
            SdkCallbacks.Later(() =>
            {
                bool success = requestValid && state == CallbackState.Success;
                if (success && onSuccess != null)
                {
                    onSuccess();
                }
                if (callback != null)
                {
                    callback(new SocialResult(success));
                }
            });
        }

        public static class Facebook
        {
            internal static CallbackState callbackState = CallbackState.Success;

            private static bool loggedIn;

            public static bool IsInitialized
            {
                get { return TTCore.initialized; }
            }

            /// <summary>
            /// Becomes true after the first successful request (which signs the user in) and false
            /// after Logout.
            /// </summary>
            public static bool IsLoggedIn
            {
                get { return loggedIn; }
            }

            private static void Request(bool requestValid, Action<SocialResult> callback)
            {
                Answer(callbackState, requestValid, callback, () => loggedIn = true);
            }

            public static void ShowInviteFriendsView(string title, string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void ShowPostView(string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void ShowPostView(string title, string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void PostScreenshot(string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void PostScreenshotWithDialog(string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void PostImage(string message, Texture2D image, Action<SocialResult> callback)
            {
                Request(image != null, callback);
            }

            public static void PostImageFromUrl(string message, string imageURL, Action<SocialResult> callback)
            {
                Request(!string.IsNullOrEmpty(imageURL), callback);
            }

            public static void PostImageWithDialog(string message, Texture2D image, Action<SocialResult> callback)
            {
                Request(image != null, callback);
            }

            public static void Logout(Action<SocialResult> callback)
            {
                loggedIn = false;
                Answer(CallbackState.Success, true, callback, null);
            }
        }

        public static class Instagram
        {
            internal static CallbackState callbackState = CallbackState.Success;

            public static void PostScreenshot(string message, Action<SocialResult> callback)
            {
                Answer(callbackState, true, callback, null);
            }

            public static void PostImage(string message, Texture2D image, Action<SocialResult> callback)
            {
                Answer(callbackState, image != null, callback, null);
            }

            public static void PostImageFromUrl(string message, string imageURL, Action<SocialResult> callback)
            {
                Answer(callbackState, !string.IsNullOrEmpty(imageURL), callback, null);
            }
        }

        public static class Twitter
        {
            internal static CallbackState callbackState = CallbackState.Success;

            private static bool loggedIn;

            public static bool IsInitialized
            {
                get { return TTCore.initialized; }
            }

            public static bool IsLoggedIn
            {
                get { return loggedIn; }
            }

            private static void Request(bool requestValid, Action<SocialResult> callback)
            {
                Answer(callbackState, requestValid, callback, () => loggedIn = true);
            }

            public static void Tweet(string message, Action<SocialResult> callback)
            {
                Request(!string.IsNullOrEmpty(message), callback);
            }

            public static void PostScreenshot(string message, Action<SocialResult> callback)
            {
                Request(true, callback);
            }

            public static void PostImage(string message, Texture2D image, Action<SocialResult> callback)
            {
                Request(image != null, callback);
            }

            public static void PostImageFromUrl(string message, string imageURL, Action<SocialResult> callback)
            {
                Request(!string.IsNullOrEmpty(imageURL), callback);
            }

            public static void Logout(Action<SocialResult> callback)
            {
                loggedIn = false;
                Answer(CallbackState.Success, true, callback, null);
            }
        }
    }
}
