// Stand-in for Core GameKit's LevelSettings (DarkTonic.CoreGameKit): the game-over flag, the current wave's state and the world variables.
using System.Collections.Generic;

namespace DarkTonic.CoreGameKit
{
    /// <summary>
    /// The game spawns its own enemies, so a wave here is only a number, a paused flag and the change
    /// its end makes to the world variables that the scene defines.
    /// </summary>
    public static class LevelSettings
    {
        /// <summary>A float world variable: its value, what each ended wave adds and the listener told of it.</summary>
        class WorldVariable
        {
            public float Value;
            public float WaveChange;
            public WorldVariableListener Listener;
        }

        // By name. Kept across scenes, as the wave number is, so a variable goes on from its value in the last run.
        static readonly Dictionary<string, WorldVariable> worldVariables = new Dictionary<string, WorldVariable>();

        public static bool IsGameOver { get; set; }

        public static int CurrentWaveNumber { get; private set; }

        public static bool IsWavePaused { get; private set; }

        /// <summary>
        /// The scene's world variable, as its data holds it: it starts at startValue (unless kept from an earlier
        /// scene), each ended wave adds waveChange, and listener is told its value when the scene starts and then
        /// each change.
        /// </summary>
        public static void AddWorldVariable(string name, float startValue, float waveChange, WorldVariableListener listener)
        {
            WorldVariable variable;
            if (!worldVariables.TryGetValue(name, out variable))
            {
                variable = worldVariables[name] = new WorldVariable { Value = startValue };
            }
            variable.WaveChange = waveChange;
            variable.Listener = listener;
        }

        /// <summary>Tells a listener, as its scene starts, the value of the variable it listens to.</summary>
        internal static void Listening(WorldVariableListener listener)
        {
            foreach (WorldVariable variable in worldVariables.Values)
            {
                if (variable.Listener == listener) listener.UpdateFloatValue(variable.Value, variable.Value);
            }
        }

        /// <summary>Starts the current wave again, unpaused.</summary>
        public static void RestartCurrentWave()
        {
            IsWavePaused = false;
        }

        public static void PauseWave()
        {
            IsWavePaused = true;
        }

        /// <summary>Ends the current wave; the wave number moves on to the next and the wave's change goes to each world variable.</summary>
        public static void EndWave()
        {
            CurrentWaveNumber++;
            foreach (WorldVariable variable in worldVariables.Values)
            {
                float old = variable.Value;
                variable.Value += variable.WaveChange;
                variable.Listener.UpdateFloatValue(variable.Value, old);
            }
        }
    }
}
