/*
 * Names the four corners of an item, clockwise starting from the bottom left.
 */
namespace SuperScrollView
{
    public enum ItemCornerEnum
    {
        LeftBottom,
        LeftTop,
        RightTop,
        RightBottom
    }
}
