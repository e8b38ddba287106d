// SFX indexes GameData.stringAudioTypeFromEnum, whose entry 1 is the SFX group.
public enum SourceType
{
    SFX = 1
}
