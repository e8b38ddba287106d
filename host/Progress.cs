// The progress parts of the game scene (saved game, periodic bonus, achievements, analytics) and the
// progress scenes (the preferences demo, the achievement test scene).
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ProgressScenes()
        {
        }

        static void ProgressParts(Transform ui)
        {
        }
    }
}
