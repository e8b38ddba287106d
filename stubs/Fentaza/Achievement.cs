// Stand-in for the Fentaza SDK's achievement namespace (Fentaza.Achievement): the game imports it but uses none of its types.
namespace Fentaza.Achievement
{
    internal static class NamespaceMarker
    {
    }
}
