/*
 * Lists None plus eight placements named by corner or edge midpoint.
 */
namespace ScreenShot.Library
{
    internal enum ResizeThumbPlacement
    {
        None,
        LeftTop,
        TopCenter,
        RightTop,
        RightCenter,
        RightBottom,
        BottomCenter,
        LeftBottom,
        LeftCenter
    }
}
