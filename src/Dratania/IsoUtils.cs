using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The isometric view: 45 degrees round, 30 degrees down. Grid (n,0,n) maps to the top corner of
    /// CameraController.Init(n)'s diamond, (0, n * sqrt2 * sin30).
    /// </summary>
    public static class IsoUtils
    {
        private static readonly float Sqrt2 = Mathf.Sqrt(2f);
        private static readonly float Sin30 = Mathf.Sin(30f * Mathf.Deg2Rad);
        private static readonly float Cos30 = Mathf.Cos(30f * Mathf.Deg2Rad);

        public static Vector3 Map3DTo2D(Vector3 p)
        {
            return new Vector3((p.x - p.z) / Sqrt2, (p.x + p.z) / Sqrt2 * Sin30 + p.y * Cos30, 0f);
        }

        /// <summary>
        /// The inverse onto the ground (y = 0): the grid point whose tile is seen at a 2D world point.
        /// </summary>
        public static Point Map2DToGrid(Vector3 p)
        {
            float diff = p.x * Sqrt2;
            float sum = p.y * Sqrt2 / Sin30;
            return new Point(Mathf.FloorToInt((sum + diff) / 2f), 0, Mathf.FloorToInt((sum - diff) / 2f));
        }
    }
}
