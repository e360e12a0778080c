/*
 * Categorizes world objects as buildings, animal buildings, vegetation or rocks, with Building as
 * 0.
 */
using System;

namespace Dratania
{
    [Flags]
    public enum WorldObjectCategory
    {
        Building = 0,
        AnimalBuilding = 1,
        NatureVegetation = 2,
        NatureRock = 3
    }
}
