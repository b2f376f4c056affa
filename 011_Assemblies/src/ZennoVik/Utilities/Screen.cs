/*
 * Reduces a resolution to its smallest whole-number aspect ratio by dividing both sides by their
 * greatest common divisor.
 */
using UnityEngine;

namespace ZennoVik.Utilities
{
	public class Screen
	{
		/// <summary>
		/// 最大公約数 求めて アスペクト比算出
		/// </summary>
		public static Vector2 CalculateAspectRatio(Vector2 resolution)
		{
			int right = (int)resolution.x;
			int left = (int)resolution.y;
			int tmp = 0, gcm = 0;

			if (right > left)
			{
				tmp = right;
				gcm = left;
			}
			else
			{
				tmp = left;
				gcm = right;
			}

			// Euclid's algorithm: 1920x1080 steps through remainders 840, 240, 120 and 0, leaving
			// gcm at 120 and the result (16, 9); both components must be nonzero.
			for (int i = tmp % gcm; i != 0; i = tmp % gcm)
			{
				tmp = gcm;
				gcm = i;
			}

			return new Vector2(right / gcm, left / gcm);
		}
	}
}
