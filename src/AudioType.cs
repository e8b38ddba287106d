// Names are the MasterAudio group names; the order is the index into GameData.stringAudioTypeFromEnum (BGM = 0, SFX = 1).
public enum AudioType
{
    BGM,
    SFX
}
