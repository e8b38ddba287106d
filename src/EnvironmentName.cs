public enum EnvironmentName
{
    Scifi
}
