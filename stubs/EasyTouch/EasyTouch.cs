// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): touch events that the host raises from its input.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int fingerIndex;
        public Vector2 position;
    }

    public static class EasyTouch
    {
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        /// <summary>Raised on every frame that a touch is down, from the frame it begins.</summary>
        public static event TouchDownHandler On_TouchDown;

        /// <summary>Raised once, on the frame a touch ends.</summary>
        public static event TouchUpHandler On_TouchUp;

        /// <summary>For the host: call on each frame the touch is held.</summary>
        public static void RaiseTouchDown(int fingerIndex, Vector2 position)
        {
            TouchDownHandler handler = On_TouchDown;
            if (handler != null)
            {
                handler(MakeGesture(fingerIndex, position));
            }
        }

        /// <summary>For the host: call on the frame the touch ends.</summary>
        public static void RaiseTouchUp(int fingerIndex, Vector2 position)
        {
            TouchUpHandler handler = On_TouchUp;
            if (handler != null)
            {
                handler(MakeGesture(fingerIndex, position));
            }
        }

        private static Gesture MakeGesture(int fingerIndex, Vector2 position)
        {
            Gesture gesture = new Gesture();
            gesture.fingerIndex = fingerIndex;
            gesture.position = position;
            return gesture;
        }
    }
}
