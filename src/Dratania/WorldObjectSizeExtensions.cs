/*
 * Converts a WorldObjectSize into a square footprint Point; for example, Base_3X3 gives x = 3 and
 * z = 3.
 */
namespace Dratania
{
	public static class WorldObjectSizeExtensions
	{
		public static Point ToPoint(this WorldObjectSize source)
		{
			// A size with no case returns this Point exactly as new Point() built it.
			var result = new Point ();
			switch (source)
			{
				case WorldObjectSize.Base_1X1: result.x = 1; result.z = 1; break;
				case WorldObjectSize.Base_2X2: result.x = 2; result.z = 2; break;
				case WorldObjectSize.Base_3X3: result.x = 3; result.z = 3; break;
				case WorldObjectSize.Base_4X4: result.x = 4; result.z = 4; break;
			}		

			return result;
		}
	}
}
