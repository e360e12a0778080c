/*
 * Lists the five colors an alert view button can be drawn in.
 */
namespace Dratania
{
    public enum AlertViewButtonColor
    {
        Blue,
        Green,
        Red,
        Yellow,
        Gray
    }
}
