/// <summary>
/// Key strings for saved player data. They cover audio toggles, score and high score, distance
/// progress and totals, and play time. They also cover coins, environment, the owned, last and
/// rented tank with its lives, first and last play dates, and the rating, tutorial and language
/// flags. The cached online tank database and its identifier are stored here too. Each constant is
/// the key used to store and read one value. Changing a string value orphans data already saved
/// under the old key, while renaming only the constant affects nothing but code.
/// </summary>
public class PreferencesConstant {
    public const string BGM = "bgmStatus";
    public const string SFX = "sfxStatus";
    public const string SCORE = "playerScore";
    public const string HIGHSCORE = "playerHighScore";
    public const string LAST_DISTANCE_PROGRESS = "playerLastDistanceProgress";
    public const string DISTANCE = "playerDistance";
    public const string LAST_SAVED_DISTANCE = "playerLastSavedDistance";
    public const string LONGEST_DISTANCE = "playerLongestDistance";
    public const string TOTAL_DISTANCE = "playerTotalDistance";
    public const string PLAY_TIME = "playerPlayTime";
    public const string TOTAL_PLAY_TIME = "playerTotalPlayTime";
    public const string COIN = "playerCoin";
    public const string SCORE_ITERATION = "playerDistanceIteration";
    public const string ENVIRONMENT = "playerCurrentEnvironment";
    public const string TANK = "playerTank";
    public const string LAST_TANK = "playerLastTank";
    public const string LAST_DISTANCE = "playerLastDistance";
    public const string IS_SPAWN_DESTROY_TANK = "playerSpawnDestroyTank";
    public const string CURRENT_TANK_MODEL = "playerCurrentRentedTankModel";
    public const string CURRENT_RENT_TANK_LIVES = "playerCurrentRentedTankLives";
    public const string IS_FIRST_PLAY = "playerFirstPlay";
    public const string FIRST_PLAY = "playerFirstPlayDateTime";
    public const string LAST_PLAY = "playerLastPlayDateTime";
    public const string IS_PLAYER_RATE_US = "playerRateUs";
    public const string ONLIINE_DATA_TANK = "onlineDataTank";
    public const string TANK_ONLINE_DB_IDENTIFIER = "tankOnlineDatabaseIdentifier";
    public const string IS_TUTORIAL_DONE = "playerTutorialDone";
    public const string CURRENT_GAME_LANGUAGE = "currentGameLanguage";
}
