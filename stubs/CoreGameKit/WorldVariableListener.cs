// Stand-in for Core GameKit's WorldVariableListener (DarkTonic.CoreGameKit): a behaviour told when a world variable changes.
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>
    /// Subclasses override the update methods to react to a new value. The game sets no world
    /// variables itself, so nothing here calls them; a caller (or the host) may.
    /// </summary>
    public class WorldVariableListener : MonoBehaviour
    {
        /// <summary>A float variable changed from oldVal to newValue.</summary>
        public virtual void UpdateFloatValue(float newValue, float oldVal)
        {
        }
    }
}
