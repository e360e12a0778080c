/*
 * Returns a copy of the color with a new alpha. Color is a struct passed by value, so the caller's
 * own variable is left unchanged.
 */
using UnityEngine;

namespace Dratania
{
	public static class ColorExtensions
	{
        public static Color SetAlpha(this Color source, float alpha)
        {
            source.a = alpha;
            return source;
        }
	}
}
