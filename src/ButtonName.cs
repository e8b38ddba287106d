/// <summary>
/// Three button names, numbered in order: play, buy and choose.
/// </summary>
public enum ButtonName
{
    Play,
    Buy,
    Choose
}
