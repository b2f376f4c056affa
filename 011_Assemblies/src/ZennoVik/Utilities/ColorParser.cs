using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace ZennoVik.Utilities
{
	#region namespace ZennoVik.Utilities.ColorParser
	/// <summary>
	/// 색상 파싱 유틸리티
	/// </summary>
	public class ColorParser
	{
		/// <summary>
		/// RGB 색상에서 Unity RGB 색상을 반환한다.
		/// </summary>
		/// <returns>Unity RGB 색상</returns>
		/// <param name="rgb">RGB 색상</param>
		public static Color RGB(string rgb) {
			// 색상 체크
			if (!Regex.IsMatch(rgb, @"^#?[a-f0-9]{6}$", RegexOptions.IgnoreCase))
				throw new ZennoVikException(StringExtension.Sprintf("Invalid color code: [{0}]", rgb));
			
			// The six-digit check above has already passed, and a null input throws there. So this
			// match always succeeds, with one two-digit hex pair per group.
			Match match = Regex.Match(rgb, @"^#?([a-f0-9]{2})([a-f0-9]{2})([a-f0-9]{2})$", RegexOptions.IgnoreCase);
			
			// RGB 추출
			int red = Int32.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
			int green = Int32.Parse(match.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
			int blue = Int32.Parse(match.Groups[3].Value, System.Globalization.NumberStyles.HexNumber);
			
			// Channels are scaled from 0-255 to 0-1, and alpha stays 1. Example: "#FF8000" gives
			// (1, 0.502, 0).
			return new Color(red / 255.0f, green / 255.0f, blue / 255.0f);
		}
		
		/// <summary>
		/// RGBA 색상에서 Unity RGBA 색상을 반환한다.
		/// </summary>
		/// <returns>Unity RGBA 색상</returns>
		/// <param name="rgba">RGBA 색상</param>
		public static Color RGBA(string rgba) {
			// 색상 체크
			if (!Regex.IsMatch(rgba, @"^#?[a-f0-9]{8}$", RegexOptions.IgnoreCase))
				throw new ZennoVikException(StringExtension.Sprintf("Invalid color code: [{0}]", rgba));
			
			// Pairs are read in RRGGBBAA order, so alpha is the last pair.
			Match match = Regex.Match(rgba, @"^#?([a-f0-9]{2})([a-f0-9]{2})([a-f0-9]{2})([a-f0-9]{2})$", RegexOptions.IgnoreCase);
			
			// RGB 추출
			int red = Int32.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
			int green = Int32.Parse(match.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
			int blue = Int32.Parse(match.Groups[3].Value, System.Globalization.NumberStyles.HexNumber);
			int alpha = Int32.Parse(match.Groups[4].Value, System.Globalization.NumberStyles.HexNumber);
			
			// Example: "FF000080" gives red 1 with alpha 128/255, about 0.502.
			return new Color(red / 255.0f, green / 255.0f, blue / 255.0f, alpha / 255.0f);
		}
	}
	#endregion
}
