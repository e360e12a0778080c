/*
 * Holds one grid square's point and its ground type as public fields.
 */
namespace Dratania
{
    public class Tile
    {
        public Point coordinate;
        public GroundType groundType;
    }
}
