/*
 * Shuffles a list in place with the Fisher–Yates method, using one shared Random, and returns the
 * same list for chaining.
 */
using System;
using System.Collections.Generic;

namespace Dratania
{
	public static class ListExtensions
	{
		private static readonly Random _random = new Random();

		public static IList<T> Shuffle<T>(this IList<T> list)
		{
		    int n = list.Count;
		    while (n > 1)
		    {
		        n--;
		        // k is drawn from 0..n inclusive, so an element may stay where it is; for example,
		        // n = 2 picks from indices 0, 1 or 2.
		        int k = _random.Next(n + 1);
		        T value = list[k];
		        list[k] = list[n];
		        list[n] = value;
		    }

			return list;
		}
	}
}
