// Stand-in for the Smooth Camera Shaking package (SmoothCameraShaking): the game imports the namespace but uses none of its types.
namespace SmoothCameraShaking
{
    // Keeps the namespace declared.
    internal static class NamespaceMarker
    {
    }
}
