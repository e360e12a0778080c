/*
 * Directions in which list items can be laid out, two vertical and two horizontal.
 */
namespace SuperScrollView
{
    public enum ListItemArrangeType
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft
    }
}
