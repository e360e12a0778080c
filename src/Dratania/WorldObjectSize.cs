/*
 * Gives a world object's square footprint, with each value equal to its side length, such as 3 for
 * Base_3X3.
 */
using System;

namespace Dratania
{
    [Flags]
    public enum WorldObjectSize
    {
        Base_1X1 = 1,
        Base_2X2 = 2,
        Base_3X3 = 3,
        Base_4X4 = 4
    }
}
