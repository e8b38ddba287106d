// Stand-in for CShake (Thinksquirrel.CShake): a shake runs over frames and holds its current offset; nothing is rendered.
using System;
using UnityEngine;

namespace Thinksquirrel.CShake
{
    public class CameraShake : MonoBehaviour
    {
        public enum ShakeType
        {
            CameraMatrix
        }

        /// <summary>The offset of the shake in progress (zero when none). A CameraMatrix shake moves the
        /// picture, not the transform, so the transform is never changed.</summary>
        public Vector3 CurrentOffset;
        public Vector3 CurrentRotationOffset;

        private bool shaking;
        private int shakeCount;
        private Vector3 shakeAmount;
        private Vector3 rotationAmount;
        private float distance;
        private float speed;
        private float decay;
        private float phase;

        public bool IsShaking()
        {
            return shaking;
        }

        public void CancelShake()
        {
            shaking = false;
            CurrentOffset = Vector3.zero;
            CurrentRotationOffset = Vector3.zero;
        }

        /// <summary>
        /// numberOfShakes swings; the phase advances by speed radians a second, so one swing lasts
        /// 2π/speed seconds, and each swing is (1 - decay) times as wide as the one before.
        /// </summary>
        public void Shake(ShakeType shakeType, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay)
        {
            this.shakeCount = numberOfShakes;
            this.shakeAmount = shakeAmount;
            this.rotationAmount = rotationAmount;
            this.distance = distance;
            this.speed = speed;
            this.decay = decay;
            phase = 0f;
            shaking = numberOfShakes > 0 && speed > 0f;
            if (!shaking)
            {
                CancelShake();
            }
        }

        void Update()
        {
            if (!shaking)
            {
                return;
            }

            phase += speed * Time.deltaTime;
            float swing = phase / (2f * (float)Math.PI);
            if (swing >= shakeCount)
            {
                CancelShake();
                return;
            }

            float amplitude = distance * Mathf.Pow(1f - decay, Mathf.Floor(swing));
            float wave = Mathf.Sin(phase) * amplitude;
            CurrentOffset = shakeAmount * wave;
            CurrentRotationOffset = rotationAmount * wave;
        }
    }
}
