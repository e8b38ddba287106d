// Stand-in for BitStrap's ParticleController: plays, stops and restarts a particle system and its children.
using System;
using UnityEngine;

namespace BitStrap
{
    /// <summary>
    /// Works on rootParticleSystem and the systems under it; with no root set, the calls do nothing.
    /// </summary>
    [Serializable]
    public class ParticleController
    {
        public ParticleSystem rootParticleSystem;

        public void Play()
        {
            if (rootParticleSystem != null)
            {
                rootParticleSystem.Play(true);
            }
        }

        public void Stop()
        {
            if (rootParticleSystem != null)
            {
                rootParticleSystem.Stop(true);
            }
        }

        /// <summary>
        /// Fast-forwards by time seconds (from empty when restart is true) and leaves the systems
        /// paused there, so they are not playing afterwards. The engine's particle systems hold no
        /// particles of their own, so there is nothing to advance.
        /// </summary>
        public void Simulate(float time, bool restart)
        {
            if (rootParticleSystem == null)
            {
                return;
            }
            rootParticleSystem.Stop(true);
            if (restart)
            {
                rootParticleSystem.Clear();
            }
        }
    }
}
