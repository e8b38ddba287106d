// The KSDebug namespace: the game imports it (AnayticAdapter) but uses none of its types.
namespace KSDebug
{
    internal static class NamespaceMarker
    {
    }
}
