// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): the scene's EasyTouch object turns the engine's touches into events.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
    }

    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        /// <summary>Raised on every frame that a touch is down, from the frame it begins.</summary>
        public static event TouchDownHandler On_TouchDown;

        /// <summary>Raised once, on the frame a touch ends.</summary>
        public static event TouchUpHandler On_TouchUp;

        void Update()
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Gesture gesture = new Gesture();
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    if (On_TouchUp != null) On_TouchUp(gesture);
                }
                else if (On_TouchDown != null)
                {
                    On_TouchDown(gesture);
                }
            }
        }
    }
}
