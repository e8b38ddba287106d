public enum ButtonName
{
}
