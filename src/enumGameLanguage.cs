/// <summary>
/// Two game languages; ENGLISH is 0, so it is the default.
/// </summary>
public enum enumGameLanguage
{
    ENGLISH,
    JAPANESE
}
