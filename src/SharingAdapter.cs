/*
 * Wraps TTSocial's Facebook, Instagram and Twitter calls in static classes that reduce each
 * library result object to a plain bool taken from result.IsSuccess. Every method takes an
 * optional callback; when it is null, the library call is still made and its result is dropped.
 * The IsLoggedIn and IsInitialized properties read through to TTSocial on each access and cache
 * nothing.
 */
using Fentaza.Social;

public class SharingAdapter
{
    /// <summary>
    /// Facebook is the only nested class with invites, a titled post and the dialog variants for
    /// screenshots and images.
    /// </summary>
    public static class Facebook
    {
        /// <summary>
        /// The wrapped methods below do not consult these properties before calling TTSocial, so
        /// callers check them first.
        /// </summary>
        public static bool IsLoggedIn
        {
            get
            {
                return TTSocial.Facebook.IsLoggedIn;
            }
        }

        public static bool IsInitialized
        {
            get
            {
                return TTSocial.Facebook.IsInitialized;
            }
        }

        /// <summary>
        /// callback receives true only when TTSocial reports IsSuccess for the invite; title and
        /// message pass through unchanged.
        /// </summary>
        public static void ShowInviteFriendsView(string title, string message, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.ShowInviteFriendsView(title, message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// The two ShowPostView overloads differ only by the title. A call with two strings and no
        /// callback picks the title overload, because the second parameter here needs a delegate,
        /// not a string.
        /// </summary>
        public static void ShowPostView(string message, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.ShowPostView(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void ShowPostView(string title, string message, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.ShowPostView(title, message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// The caller supplies no image here; only the message is passed, unlike PostImage.
        /// </summary>
        public static void PostScreenshot(string message, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.PostScreenshot(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// The WithDialog variants call TTSocial's dialog counterparts and give the callback the
        /// same bool.
        /// </summary>
        public static void PostScreenshotWithDialog(string message, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.PostScreenshotWithDialog(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// image is passed straight to TTSocial with no null check in this wrapper.
        /// </summary>
        public static void PostImage(string message, UnityEngine.Texture2D image, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.PostImage(message, image, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// imageURL is passed as a plain string; this wrapper does no loading or validation.
        /// </summary>
        public static void PostImageFromUrl(string message, string imageURL, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.PostImageFromUrl(message, imageURL, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void PostImageWithDialog(string message, UnityEngine.Texture2D image, System.Action<bool> callback = null)
        {
            TTSocial.Facebook.PostImageWithDialog(message, image, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// Logout reports success as a bool too; IsLoggedIn is not changed here and is read afresh
        /// from TTSocial on the next access.
        /// </summary>
        public static void Logout(System.Action<bool> callback = null)
        {
            TTSocial.Facebook.Logout(result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }
    }

    /// <summary>
    /// Instagram has only screenshot, texture and URL posts here, with no login state,
    /// initialization check or logout wrapper.
    /// </summary>
    public static class Instagram
    {
        public static void PostScreenshot(string message, System.Action<bool> callback = null)
        {
            TTSocial.Instagram.PostScreenshot(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void PostImage(string message, UnityEngine.Texture2D image, System.Action<bool> callback = null)
        {
            TTSocial.Instagram.PostImage(message, image, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void PostImageFromUrl(string message, string imageURL, System.Action<bool> callback = null)
        {
            TTSocial.Instagram.PostImageFromUrl(message, imageURL, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }
    }

    /// <summary>
    /// Twitter has the same state properties and logout as Facebook, but it posts text alone with
    /// Tweet instead of ShowPostView.
    /// </summary>
    public static class Twitter
    {
        public static bool IsInitialized
        {
            get
            {
                return TTSocial.Twitter.IsInitialized;
            }
        }

        public static bool IsLoggedIn
        {
            get
            {
                return TTSocial.Twitter.IsLoggedIn;
            }
        }

        /// <summary>
        /// Tweet sends the message alone; the callback gets result.IsSuccess, and nothing is
        /// reported if callback is null.
        /// </summary>
        public static void Tweet(string message, System.Action<bool> callback = null)
        {
            TTSocial.Twitter.Tweet(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void PostScreenshot(string message, System.Action<bool> callback = null)
        {
            TTSocial.Twitter.PostScreenshot(message, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        public static void PostImage(string message, UnityEngine.Texture2D image, System.Action<bool> callback = null)
        {
            TTSocial.Twitter.PostImage(message, image, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// This follows the same pattern as the other networks' URL posts: the string goes straight
        /// to TTSocial.
        /// </summary>
        public static void PostImageFromUrl(string message, string imageURL, System.Action<bool> callback = null)
        {
            TTSocial.Twitter.PostImageFromUrl(message, imageURL, result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }

        /// <summary>
        /// Twitter logout matches the Facebook one: the result is reduced to IsSuccess and the
        /// callback is optional.
        /// </summary>
        public static void Logout(System.Action<bool> callback = null)
        {
            TTSocial.Twitter.Logout(result =>
            {
                if(callback != null)
                {
                    callback(result.IsSuccess);
                }
            });
        }
    }
}
