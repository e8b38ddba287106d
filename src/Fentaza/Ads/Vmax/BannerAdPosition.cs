/*
 * Nine banner anchors on a three-by-three grid, numbered 1 to 9; zero matches none.
 */
namespace Fentaza.Ads.Vmax
{
    public enum BannerAdPosition
    {
        TOP_LEFT = 1,
        TOP_CENTER,
        TOP_RIGHT,
        CENTER_LEFT,
        CENTER,
        CENTER_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }
}
