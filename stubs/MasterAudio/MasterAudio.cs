// Stand-in for Master Audio (DarkTonic.MasterAudio): group mute state is real; sounds are recorded, not heard.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    /// <summary>
    /// One call to PlaySound or PlaySoundAndForget, as recorded in MasterAudio.PlayedSounds.
    /// </summary>
    public class PlayedSound
    {
        public string GroupName;
        public string VariationName;

        public override string ToString() { return GroupName + "/" + VariationName; }
    }

    /// <summary>
    /// A sound group; groups are made the first time a name is used.
    /// </summary>
    public class MasterAudioGroup
    {
        public string GroupName;
        public bool isMuted;

        public override string ToString() { return GroupName + (isMuted ? " (muted)" : ""); }
    }

    /// <summary>
    /// A sound that was started; it counts as playing until it is stopped.
    /// </summary>
    public class SoundGroupVariation
    {
        public string GroupName;
        public string VariationName;


        public void Stop()
        {
            MasterAudio.PlayingSounds.Remove(this);
        }

        public override string ToString() { return GroupName + "/" + VariationName; }
    }

    public class PlaySoundResult
    {
        public bool SoundPlayed;
        public SoundGroupVariation ActingVariation;
    }

    public class MasterAudio : MonoBehaviour
    {
        /// <summary>Every play call, in order.</summary>
        public static readonly List<PlayedSound> PlayedSounds = new List<PlayedSound>();

        /// <summary>The sounds started and not stopped since.</summary>
        public static readonly List<SoundGroupVariation> PlayingSounds = new List<SoundGroupVariation>();

        private static readonly Dictionary<string, MasterAudioGroup> groups = new Dictionary<string, MasterAudioGroup>();

        private static MasterAudio instance;

        public static MasterAudio Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<MasterAudio>();
                }
                return instance;
            }
        }

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public static MasterAudioGroup GrabGroup(string sType, bool logIfMissing = true)
        {
            MasterAudioGroup group;
            if (!groups.TryGetValue(sType, out group))
            {
                group = new MasterAudioGroup();
                group.GroupName = sType;
                groups[sType] = group;
            }
            return group;
        }

        public static void MuteGroup(string sType)
        {
            GrabGroup(sType).isMuted = true;
        }

        public static void UnmuteGroup(string sType)
        {
            GrabGroup(sType).isMuted = false;
        }

        /// <summary>
        /// Records the call; a sound in a muted group is recorded but not started.
        /// </summary>
        public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            PlayedSound played = new PlayedSound();
            played.GroupName = sType;
            played.VariationName = variationName;
            PlayedSounds.Add(played);

            PlaySoundResult result = new PlaySoundResult();
            if (GrabGroup(sType).isMuted)
            {
                return result;
            }

            SoundGroupVariation variation = new SoundGroupVariation();
            variation.GroupName = sType;
            variation.VariationName = variationName;
            PlayingSounds.Add(variation);

            result.SoundPlayed = true;
            result.ActingVariation = variation;
            return result;
        }

        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            return PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName).SoundPlayed;
        }

        /// <summary>
        /// Stops every playing sound of the group.
        /// </summary>
        public static void StopAllOfSound(string sType)
        {
            PlayingSounds.RemoveAll(v => v.GroupName == sType);
        }

        public static void StopEverything()
        {
            PlayingSounds.Clear();
        }
    }
}

namespace DarkTonic.MasterAudioAttributes
{
    // The game imports this namespace but uses none of its attributes; this keeps the namespace declared.
    internal static class NamespaceMarker
    {
    }
}
