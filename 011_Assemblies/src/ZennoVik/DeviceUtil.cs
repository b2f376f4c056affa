/*
 * Provides two static helpers: a SHA-1 hash of the installation identifier, and an IMGUI transform
 * matrix. The matrix scales drawing to the scene's CanvasScaler reference height and puts its
 * origin at one of nine screen anchor points.
 */
namespace ZennoVik
{
	using UnityEngine;
	using UnityEngine.UI;
	using ZennoVik.Utilities;
	using Screen = UnityEngine.Screen;

	public class DeviceUtil
	{
		public enum GUIPosition {
			TopLeft = 0,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight
		}


		public static string CreateDeviceHash()
		{
			var str = NativeDevice.GetUniqueInstallationIdentifier();
			if (str == null)
			{
				// A missing installation identifier gives null instead of a hash.
				return null;
			}
			return str.SHA1();
		}

		public static Matrix4x4 GenerateGUIMatrix()
		{
			return GenerateGUIMatrix(GUIPosition.MiddleCenter);
		}

		public static Matrix4x4 GenerateGUIMatrix(GUIPosition position)
		{
			var canvasScaler = GameObject.FindObjectOfType<CanvasScaler>();
			// A CanvasScaler must exist in the scene. Both axes use the height ratio so the aspect
			// is kept; for example, a screen 1080 high with a reference of 720 scales by 1.5.
			Vector3 scale = new Vector3(Screen.height / canvasScaler.referenceResolution.y, Screen.height / canvasScaler.referenceResolution.y, 1);

			var x = 0.0f;
			var y = 0.0f;

			// X座標を決める
			switch ((int)position % 3)
			{
				// The enum values run row by row, so value % 3 picks the column and value / 3
				// picks the row; for example, BottomRight is 8, so 8 % 3 = 2 gives x = width and 8
				// / 3 = 2 gives y = height.
				case 0:
					x = 0;
					break;
				case 1:
					x = Screen.width / 2f;
					break;
				case 2:
					x = Screen.width;
					break;
			}
			
			// Y座標を決める
			switch ((int)position / 3)
			{
				case 0:
					y = 0;
					break;
				case 1:
					y = Screen.height / 2f;
					break;
				case 2:
					y = Screen.height;
					break;
			}

			return Matrix4x4.TRS(new Vector3(x, y, 0), Quaternion.identity, scale);
		}
	}
}
