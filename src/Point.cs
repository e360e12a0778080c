using System;

/// <summary>
/// A grid point: x and z on the ground, y up.
/// </summary>
[Serializable]
public struct Point
{
    public int x, y, z;

    public Point(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
