// Stand-in for the MiniJSON namespace: the game imports it but uses none of its types.
namespace MiniJSON
{
    internal static class NamespaceMarker
    {
    }
}
