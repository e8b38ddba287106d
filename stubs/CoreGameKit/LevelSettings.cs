// Stand-in for Core GameKit's LevelSettings (DarkTonic.CoreGameKit): the game-over flag and the current wave's state.
namespace DarkTonic.CoreGameKit
{
    /// <summary>
    /// The game spawns its own enemies, so a wave here is only a number and a paused flag.
    /// </summary>
    public static class LevelSettings
    {
        public static bool IsGameOver { get; set; }

        public static int CurrentWaveNumber { get; private set; }

        public static bool IsWavePaused { get; private set; }

        /// <summary>Starts the current wave again, unpaused.</summary>
        public static void RestartCurrentWave()
        {
            IsWavePaused = false;
        }

        public static void PauseWave()
        {
            IsWavePaused = true;
        }

        /// <summary>Ends the current wave; the wave number moves on to the next.</summary>
        public static void EndWave()
        {
            CurrentWaveNumber++;
        }
    }
}
