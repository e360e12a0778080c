/*
 * Shifts x and z by the same single random amount in [-noise, noise], so the point moves along a
 * diagonal; y is kept.
 */
using UnityEngine;

namespace Dratania
{
	public static class Vector3Extensions
	{
		public static Vector3 AddNoise(this Vector3 source, float noise)
		{
			noise = Random.Range (-noise, noise);
			return new Vector3 (source.x + noise, source.y, source.z + noise);
		}
	}
}
