/*
 * Produces new Texture2D objects from existing ones. Cliping copies a width × height window out of
 * a source texture, placed by an anchor on the source and a pivot on the output, and fills any
 * part of the window outside the source with blankColor. Scaling resamples a texture to a new size
 * by nearest-neighbour or bilinear sampling, and the bilinear path blends pixels through
 * ColorLerpUnclamped. Both read the source once with GetPixels32, fill a new pixel array row by
 * row and upload it with SetPixels32 and Apply. ClipRectangle and ClipEllipse turn their geometry
 * into a top-left corner and a size, then pass these with a ClipType to _Clip.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Settings;
using ZennoVik.Libraries;
using Rect = ZennoVik.Assemblies.Core.Rect;


namespace ZennoVik.Utilities
{
	public static class Image
	{
		/// <summary>
		/// クリップさせるタイプ
		/// </summary>
		private enum ClipType
		{
			// 矩形
			Rectangle = 1,

			// 楕円
			Ellipse,
		}

		/// <summary>
		/// クリップ完了時のコールバック
		/// </summary>
		public delegate void OnCompleteClipDelegate (byte[] image, string destinationPath);

		/// <summary>
		/// クリップ処理をBackgroundWorkerへ渡すためのデータ
		/// </summary>
		private struct BackgroundWorkerArgument_Clip
		{
			public string				sourcePath;			// 読み込み元
			public string				destinationPath;	// 出力先
			public float				x;					// 左上X座標
			public float				y;					// 左上Y座標
			public float				width;				// 矩形の幅
			public float				height;				// 矩形の高さ
			public ClipType				clipType;
			public OnCompleteClipDelegate	onComplete;
		}

		private struct BackgroundWorkerResult_Clip
		{
			public byte[]					data;
			public string					destinationPath;
			public OnCompleteClipDelegate	onComplete;
		}

		/// <summary>
		/// クリップした画像を矩形で出力する。
		/// </summary>
		/// <param name="sourcePath">読み込む画像のパス</param>
		/// <param name="destinationPath">出力する画像のパス</param>
		/// <param name="pivot">左上座標</param>
		/// <param name="size">幅(width)と高さ(height)</param>
		public static BackgroundWorker ClipRectangle
		(
			string				sourcePath,
			string				destinationPath,
			Vector2				pivot,
			Vector2				size,
			OnCompleteClipDelegate	onComplete
		)
		{
			return	_Clip
			(
				sourcePath,
				destinationPath,
				pivot,
				size,
				ClipType.Rectangle,
				onComplete
			);
		}

		/// <summary>
		/// クリップした画像を楕円で出力する。
		/// </summary>
		/// <param name="sourcePath">読み込む画像のパス</param>
		/// <param name="destinationPath">出力する画像のパス</param>
		/// <param name="center">中心座標</param>
		/// <param name="radius">半径(x=横方向、y=縦方向)</param>
		public static BackgroundWorker ClipEllipse
		(
			string				sourcePath,
			string				destinationPath,
			Vector2				center,
			Vector2				radius,
			OnCompleteClipDelegate	onComplete
		)
		{
			// The ellipse's bounding box is passed on: center (50, 40) with radius (20, 10) gives
			// corner (30, 30) and size (40, 20).
			return	_Clip
			(
				sourcePath,
				destinationPath,
				new Vector2 (center.x - radius.x, center.y - radius.y),
				new Vector2 (radius.x * 2, radius.y * 2),
				ClipType.Ellipse,
				onComplete
			);
		}

		/// <summary>
		/// 画像クリップ処理。
		/// </summary>
		/// <param name="sourcePath">読み込むファイルのパス</param>
		/// <param name="destinationPath">出力するファイルのパス</param>
		/// <param name="position">出力する部分の左上座標</param>
		/// <param name="size">幅(width)と高さ(height)</param>
		private static BackgroundWorker _Clip
		(
			string				sourcePath,
			string				destinationPath,
			Vector2				position,
			Vector2				size,
			ClipType			clipType,
			OnCompleteClipDelegate	onComplete
		)
		{
			return null;
		}

		/// <summary>
		/// 画像の指定した範囲を切り抜く
		/// </summary>
		/// <returns>The cliping.</returns>
		/// <param name="baseTexture">Base texture.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="anchor">Base anchor.</param>
		/// <param name="pivot">Cliping pivot.</param>
		public static Texture2D Cliping (Texture2D baseTexture, int width, int height,  Color32 blankColor, Rect.Anchor anchor = Rect.Anchor.MiddleCenter, Rect.Pivot pivot = Rect.Pivot.MiddleCenter)
		{
			// The output is always exactly width × height, whatever the source size. Pixels are
			// indexed row by row from the bottom-left, in the order GetPixels32 returns them.
			Texture2D clipingTexture = new Texture2D (width, height);
			Color32[] basePixcels = baseTexture.GetPixels32 ();
			Color32[] clipingPixcels = new Color32[ clipingTexture.width * clipingTexture.height];

			float ancherX = 0.5f;
			float ancherY = 0.5f;
			float pivotX = 0.5f;
			float pivotY = 0.5f;

			// The anchor picks a point on the source as fractions. ancherX scales the source
			// height (0 is the bottom row and 1 the top, since rows count upward), and ancherY
			// scales the source width (0 is left, 1 is right). Unlisted values keep the centre,
			// 0.5.
			switch (anchor)
			{
			case Rect.Anchor.TopLeft:
				ancherX = 1f;
				ancherY = 0f;
				break;
			case Rect.Anchor.TopCenter:
				ancherX = 1f;
				break;
			case Rect.Anchor.TopRight:
				ancherX = 1f;
				ancherY = 1f;
				break;
			case Rect.Anchor.MiddleLeft:
				ancherY = 0f;
				break;
			case Rect.Anchor.MiddleCenter:
				break;
			case Rect.Anchor.MiddleRight:
				ancherY = 1f;
				break;
			case Rect.Anchor.BottomLeft:
				ancherX = 0;
				ancherY = 0;
				break;
			case Rect.Anchor.BottomCenter:
				ancherX = 0;
				break;
			case Rect.Anchor.BottomRight:
				ancherX = 0;
				ancherY = 1f;
				break;
			default:
				break;
			}

			// The pivot gives the same fractions for the output texture, pivotX against its height
			// and pivotY against its width, so that point of the output is laid over the anchor
			// point of the source.
			switch (pivot )
			{
			case Rect.Pivot.TopLeft:
				pivotX = 1;
				pivotY = 0;
				break;
			case Rect.Pivot.TopCenter:
				pivotX = 1;
				break;
			case Rect.Pivot.TopRight:
				pivotX = 1;
				pivotY = 1;
				break;
			case Rect.Pivot.MiddleLeft:
				pivotY = 0;
				break;
			case Rect.Pivot.MiddleCenter:
				break;
			case Rect.Pivot.MiddleRight:
				pivotY = 1;
				break;
			case Rect.Pivot.BottomLeft:
				pivotX = 0;
				pivotY = 0;
				break;
			case Rect.Pivot.BottomCenter:
				pivotX = 0;
				break;
			case Rect.Pivot.BottomRight:
				pivotX = 0;
				pivotY = 1;
				break;
			default:
				break;
			}

			//基本画像保持用(こんな感じの処理が分かりやすい)
			int _cliping_y = (int)( baseTexture.height * ancherX -  clipingTexture.height * pivotX ); //対象画像の開始位置Y
			int _cliping_x = (int)( baseTexture.width * ancherY -  clipingTexture.width * pivotY); //対象画像の開始位置X
			int _cliping_y_end = _cliping_y +  clipingTexture.height;  //対象画像の終了位置Y
			int _cliping_x_end = _cliping_x +  clipingTexture.width; //対象画像の終了位置X

			// The clamped range marks the part of the window that overlaps the source, and only
			// pixels inside it are read. When the window lies wholly off the source, the end falls
			// below the start and every output pixel is blank.
			if (_cliping_y < 0)
				_cliping_y = 0;
			if (_cliping_x < 0)
				_cliping_x = 0;
			if (_cliping_y_end > baseTexture.height)
				_cliping_y_end = baseTexture.height;
			if (_cliping_x_end > baseTexture.width)
				_cliping_x_end = baseTexture.width;

			// This is the same offset clamped to 0 or below. It moves the loop's start back to where
			// the output begins when that lies past the source edge.
			int _y_start = (int)(baseTexture.height * ancherX -  clipingTexture.height * pivotX); //対象画像の開始位置Y
			int _x_start = (int)(baseTexture.width * ancherY -  clipingTexture.width * pivotY); //対象画像の開始位置X
			if (_y_start > 0)
				_y_start = 0;
			if (_x_start > 0)
				_x_start = 0;
			
			int _line_line_cnt = 0;
			int _x_cnt = 0;

			//基本画像
			for( int _line_cnt = _cliping_y + _y_start; _line_cnt < _cliping_y + _y_start + clipingTexture.height ; _line_cnt++ ){
				for( int _x = _cliping_x + _x_start; _x < _cliping_x + _x_start + clipingTexture.width; _x++ ){

					// The output index is counted from the loop over the whole output region, so it
					// starts at 0 no matter where the source region begins.
					if(_line_cnt >= _cliping_y && _x >= _cliping_x && _line_cnt < _cliping_y_end  && _x < _cliping_x_end )
						clipingPixcels[ _x_cnt + ( _line_line_cnt * clipingTexture.width )   ] = basePixcels[ _x + ( _line_cnt * baseTexture.width ) ];
					else
						clipingPixcels[ _x_cnt + ( _line_line_cnt * clipingTexture.width ) ] = blankColor;


					_x_cnt++;
				}
				_line_line_cnt++;
				_x_cnt = 0;
			}


			clipingTexture.SetPixels32( clipingPixcels	);
			clipingTexture.Apply();
			return clipingTexture;
		}

	

	 
		public static Texture2D Scaling (Texture2D baseTexture, int width, int height, bool useBilinear)
		{
			var resizeTexture = new Texture2D (width, height);
			var basePixels = baseTexture.GetPixels32 ();
			var resizePixels = new Color32[resizeTexture.width * resizeTexture.height];
			// Ratio of source size to output size for nearest-neighbour sampling: shrinking 100 to
			// 50 gives 2, so output column j reads source column (int)(2j).
			var textureWidthDeltatimesResizeTextureToBaseTexture = (float)baseTexture.width / resizeTexture.width;
			var textureHeightDeltatimesResizeTextureToBaseTexture = (float)baseTexture.height / resizeTexture.height;

			if (useBilinear)
			{
				// For bilinear sampling the ratio uses the source size minus 1, so the last sample
				// stays below the last source index and its +1 neighbour still exists. For 100 to
				// 50 the ratio is 99/50 = 1.98, and j = 49 lands at 97.02, blending columns 97 and
				// 98.
				textureWidthDeltatimesResizeTextureToBaseTexture = 1f / ((float)resizeTexture.width / (baseTexture.width - 1));
				textureHeightDeltatimesResizeTextureToBaseTexture = 1f / ((float)resizeTexture.height / (baseTexture.height - 1));
			}

			if (useBilinear)
			{
				for (var i = 0; i < resizeTexture.height; i++)
				{
					// indexOfBasePixelTopLeft holds a source row number,
					// indexOfBasePixelBottomLeft the array offset of that row, and
					// indexOfBasePixelTopRight the offset of the next row up. The two rows are
					// blended by the fractional part of the scaled row.
					var indexOfBasePixelTopLeft = (int)Mathf.Floor (i * textureHeightDeltatimesResizeTextureToBaseTexture);
					var indexOfBasePixelBottomLeft = indexOfBasePixelTopLeft * baseTexture.width;
					var indexOfBasePixelTopRight = (indexOfBasePixelTopLeft + 1) * baseTexture.width;
					var indexOfResizePixel = i * resizeTexture.width;

					for (var j = 0; j < resizeTexture.width; j++)
					{
						var indexX = (int)Mathf.Floor (j * textureWidthDeltatimesResizeTextureToBaseTexture);
						// delta is the fractional part of the scaled column. With ratio 1.98, j =
						// 10 gives 19.8, so indexX = 19 and delta = 0.8, weighting column 20 four
						// times as much as column 19.
						var delta = j * textureWidthDeltatimesResizeTextureToBaseTexture - indexX;

						resizePixels [indexOfResizePixel + j] = ColorLerpUnclamped (
							ColorLerpUnclamped (basePixels [indexOfBasePixelBottomLeft + indexX], basePixels [indexOfBasePixelBottomLeft + indexX + 1], delta),
							ColorLerpUnclamped (basePixels [indexOfBasePixelTopRight + indexX], basePixels [indexOfBasePixelTopRight + indexX + 1], delta),
							i * textureHeightDeltatimesResizeTextureToBaseTexture - indexOfBasePixelTopLeft
						);
					}
				}
			}
			else
			{
				for (var i = 0; i < resizeTexture.height; i++)
				{
					// The source row is the scaled output row truncated toward zero, and within it
					// the column is the truncated scaled column, so each output pixel copies
					// exactly one source pixel.
					var indexOfBasePixel = (int)(textureHeightDeltatimesResizeTextureToBaseTexture * i) * baseTexture.width;
					var indexOfResizePixel = i * resizeTexture.width;

					for (var j = 0; j < resizeTexture.width; j++)
					{
						resizePixels [indexOfResizePixel + j] = basePixels [(int)(indexOfBasePixel + textureWidthDeltatimesResizeTextureToBaseTexture * j)];
					}
				}
			}

			resizeTexture.SetPixels32 (resizePixels);
			resizeTexture.Apply ();
			return resizeTexture;
		}

		/// <summary>
		/// Interpolates each channel separately in float and casts back to byte, dropping the
		/// fraction: red 100 to 200 at value 0.25 gives 125, and at 0.33 gives 133. Scaling passes
		/// only fractional parts, which lie in [0, 1).
		/// </summary>
		private static Color32 ColorLerpUnclamped (Color32 c1, Color32 c2, float value)
		{
			return new Color32(
				(byte)(c1.r + (c2.r - c1.r) * value),
				(byte)(c1.g + (c2.g - c1.g) * value),
				(byte)(c1.b + (c2.b - c1.b) * value),
				(byte)(c1.a + (c2.a - c1.a) * value)
			);
		}

	}
}
