// Stand-in for the SolroLio namespace: the game imports it but uses none of its types.
namespace SolroLio
{
    internal static class NamespaceMarker
    {
    }
}
