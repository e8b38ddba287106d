// Stand-in for Core GameKit's WorldVariableListener (DarkTonic.CoreGameKit): a behaviour told when a world variable changes.
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>
    /// Subclasses override the update methods to react to a new value. LevelSettings calls them for the
    /// world variable the scene gives this listener: its value as the scene starts, then each wave's change.
    /// </summary>
    public class WorldVariableListener : MonoBehaviour
    {
        void Start()
        {
            LevelSettings.Listening(this);
        }

        /// <summary>A float variable changed from oldVal to newValue.</summary>
        public virtual void UpdateFloatValue(float newValue, float oldVal)
        {
        }
    }
}
