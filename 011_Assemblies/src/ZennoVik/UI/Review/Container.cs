using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Settings;
using ZennoVik.Utilities;
using UnityEngine;

namespace ZennoVik.UI.Review
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Review Dialog の表示サイクルモード
		/// </summary>
		public enum DisplayCycleMode
		{
			/// <summary>
			/// 表示しない
			/// </summary>
			None = 0,

			/// <summary>
			/// １回のみ表示
			/// </summary>
			Once = 1,
		
			/// <summary>
			/// 指定回数表示
			/// </summary>
			Count = 2,
	
			/// <summary>
			/// 指定時間後に表示
			/// </summary>
			Time = 3,

			/// <summary>
			/// 毎起動時に表示
			/// </summary>
			Force = 4,
		}

		public delegate bool OnButtonClickDelegate ();

		public OnButtonClickDelegate onButtonClickWrite;

		public OnButtonClickDelegate onButtonClickLator;

		public OnButtonClickDelegate onButtonClickNever;

		public Content content;

		/// <summary>
		/// ダイアログのコンテンツの最小サイズ(横)
		/// </summary>
		public const float MIN_WIDTH_CONTENT = 570;

		/// <summary>
		/// ダイアログのコンテンツの最大サイズ(横)
		/// </summary>
		public const float MAX_WIDTH_CONTENT = 1060;

		/// <summary>
		/// ダイアログのコンテンツの最大サイズ(縦)
		/// </summary>
		public const float MAX_HEIGHT_CONTENT = 600;

		/// <summary>
		/// ダイアログのコンテンツに表示するメッセージの最大文字数
		/// </summary>
		public const int MAX_CHAR_LENGTH = 30;

		/// <summary>
		/// ダイアログのコンテンツに表示するメッセージの最大行数
		/// </summary>
		public const int MAX_LINE_NUMBER = 10;

		/// <summary>
		/// ダイアログのコンテンツで表示するタイトルの文字サイズ
		/// </summary>
		public const int FONT_SIZE_TITLE = 75;

		/// <summary>
		/// ダイアログのコンテンツで表示するメッセージの文字サイズ
		/// </summary>
		public const int FONT_SIZE_MESSAGE = 60;

		/// <summary>
		/// ダイアログのコンテンツで表示するボタンの文字サイズ
		/// </summary>
		public const int FONT_SIZE_BUTTON = 60;

		/// <summary>
		/// ダイアログのコンテンツで表示するタイトルのマージン
		/// </summary>
		public static Vector2 MARGIN_TITLE = new Vector2 (60, 30);

		/// <summary>
		/// ダイアログのコンテンツで表示するメッセージのマージン
		/// </summary>
		public static Vector2 MARGIN_MESSAGE = new Vector2 (0, 30);

		/// <summary>
		/// ダイアログのコンテンツで表示するボタンのマージン
		/// </summary>
		public static Vector2 MARGIN_BUTTON = new Vector2 (60, 15);

		/// <summary>
		/// ダイアログのコンテンツで表示する要素の間隔(ボタンAとボタンCのみ)
		/// </summary>
		public static float MARGIN_BUTTON_NEVER_TOP = 15;

		/// <summary>
		/// ダイアログのコンテンツ余白
		/// </summary>
		public static Vector2 PADDING_CONTENT = new Vector2 (60, 30);

		/// <summary>
		/// ボタンのサイズ
		/// </summary>
		public static Vector2 SIZE_BUTTON = new Vector2 (800, 120);

		/// <summary>
		/// Gets the display cycle mode.
		/// </summary>
		/// <value>The display cycle mode.</value>
		public DisplayCycleMode displayCycleMode {
			// The display rules come from I18N values, so they can differ by locale; the mode
			// defaults to Count.
			get{ return (DisplayCycleMode)ZennoVik.Libraries.I18N.GetInt ("reviewDialogDisplayCycleMode", (int)DisplayCycleMode.Count); }
		}

		/// <summary>
		/// サイクルモードが指定回数表示の場合の表示回数
		/// </summary>
		public int displayCycleCount {
			get{ return ZennoVik.Libraries.I18N.GetInt ("reviewDialogDisplayCycleCount", 3); }
		}

		/// <summary>
		/// サイクルモードが指定時間の場合の表示時間[hour]
		/// </summary>
		public float displayCycleTime {
			// The setting is in hours and is converted to seconds here; for example, 1.0 becomes
			// 3600.
			get{ return ZennoVik.Libraries.I18N.GetFloat ("reviewDialogDisplayCycleHour", 1.0f) * 60.0f * 60.0f; }
		}

		/// <summary>
		/// タイトル
		/// </summary>
		public string textTitle {
			get{ return ZennoVik.Libraries.I18N.GetString ("Review.Title", "ご協力おねがいいたします"); }

		}

		/// <summary>
		/// メッセージ本文
		/// </summary>
		public string textMessage {
			get{ return ZennoVik.Libraries.I18N.GetString ("Review.Message", "今後の機能追加・改善の励みに\nさせていただきますので、\nぜひご意見をお聞かせください！"); }
		}

		static Container _instance = null;

		public static Container instance {
			get { return _instance; }
		}

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public Container () { }

		/// <summary>
		/// Awake this instance.
		/// </summary>
		public override void Awake ()
		{
			// The static instance is the last Container woken, and Button, Content and ButtonLabel
			// all read it.
			_instance = this;
		}

		/// <summary>
		/// Execute preparation.
		/// </summary>
		public override void Prepare ()
		{
			// Escape counts as "Later" and then hides the dialog.
			Root.currentRoot.keyEventManager.RegisterKeyUpEventHandler (this, KeyCode.Escape, () => {
				onButtonClickLator ();
				Root.currentRoot.HideContainer<Container> ();

				return(true);
			});

			// The key handler is registered before base.Prepare, while the default button
			// delegates are only set in a prepare delegate afterwards.
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				onButtonClickWrite = DefaultOnButtonClickWrite;
				onButtonClickLator = DefaultOnButtonClickLator;
				onButtonClickNever = DefaultOnButtonClickNever;

				return(true);
			});
		}

		/// <summary>
		/// Perform
		/// </summary>
		/// <returns>This is Coroutine</returns>
		public override System.Collections.IEnumerator Perform ()
		{
			yield return StartCoroutine (base.Perform ());

			if (CanDisplay ()) {
				FlurryManager.logEvent ("View:Review");
				sequence.Init ()
					.Add (() => {
						Instantiate<Background> ();
						content = Instantiate<Content> ();
					})
					.Run ();
			} else {
				// The CanDisplay checks may have changed the stored count, so it is flushed even
				// when the dialog stays hidden.
				PreviewLabs.PlayerPrefs.Flush ();
				Root.currentRoot.HideContainer<Container> ();
			}
		}

		/// <summary>
		/// コンテンツのサイズを計算する
		/// </summary>
		/// <returns></returns>
		public Vector2 CalculateSizeContent ()
		{
			// Height stacks the title, message, three buttons and padding; with one message line
			// that is 60+75+60+60+360+90+60+15 = 780.
			var sizeMessage = CalculateSizeContentMessage ();

			float width = 0, height = 0;

			// width
			width += sizeMessage.x;
			width += MARGIN_MESSAGE.x * 2;
			width += PADDING_CONTENT.x * 2; // Left+Right

			// height
			height += MARGIN_TITLE.y * 2;
			height += FONT_SIZE_TITLE;
			height += sizeMessage.y;
			height += MARGIN_MESSAGE.y * 2;
			height += SIZE_BUTTON.y * 3;
			height += MARGIN_BUTTON.y * 2 * 3;
			height += PADDING_CONTENT.y * 2; // Top+Bottom
			// Adds the extra gap above the Never button.
			height += MARGIN_BUTTON_NEVER_TOP;

			return new Vector2 (width, height);
		}

		/// <summary>
		/// メッセージ領域のサイズを計算する
		/// </summary>
		/// <returns></returns>
		public Vector2 CalculateSizeContentMessage ()
		{
			// 改行数
			int n = textMessage.Length - textMessage.Replace ("\n", string.Empty).Length + 1;
			// 文字数
			int c = 0;
			foreach (string line in textMessage.Split ('\n')) {
				if (c < line.Length) {
					c = line.Length;
				}
			}

			float width = 0;
			float wmin = MIN_WIDTH_CONTENT - MARGIN_MESSAGE.x * 2;
			float wmax = MAX_WIDTH_CONTENT - MARGIN_MESSAGE.x * 2;

			// With MARGIN_MESSAGE.x at 0, the width is 30 to 1060, measured in characters times
			// 60.
			if (c * FONT_SIZE_MESSAGE < wmin) {
				// The margin is subtracted a second time here, on top of the wmin and wmax
				// calculation.
				width = wmin - MARGIN_MESSAGE.x * 2;
			} else if (c * FONT_SIZE_MESSAGE > wmax) {
				width = wmax - MARGIN_MESSAGE.x * 2;
			} else {
				width = c * FONT_SIZE_MESSAGE;
			}

			// At most MAX_LINE_NUMBER lines are counted, so the height stops growing at 600.
			float height = (MAX_LINE_NUMBER < n ? MAX_LINE_NUMBER : n) * FONT_SIZE_MESSAGE;

			return new Vector2 (width, height);
		}

		/// <summary>
		/// ダイアログのタイトル 位置を計算する
		/// </summary>
		/// <returns>The position content title.</returns>
		public Vector3 CalculatePositionContentTitle ()
		{
			float x = 0;
			float y = 0;
			float z = 0;

			y += CalculateSizeContent ().y / 2;
			y -= MARGIN_TITLE.y;
			y -= FONT_SIZE_TITLE / 2.0f;
			y -= PADDING_CONTENT.y;

			return new Vector3 (x, y, z);
		}

		/// <summary>
		/// ダイアログのメッセージ 位置を計算する
		/// </summary>
		/// <returns>The position content message.</returns>
		public Vector3 CalculatePositionContentMessage ()
		{
			float x = 0;
			float y = 0;
			float z = 0;

			y += CalculateSizeContent ().y / 2;
			y -= MARGIN_TITLE.y * 2;
			y -= FONT_SIZE_TITLE;
			y -= MARGIN_MESSAGE.y;
			y -= CalculateSizeContentMessage ().y / 2;

			return new Vector3 (x, y, z);
		}

		/// <summary>
		/// ダイアログのボタン 位置を計算する
		/// </summary>
		/// <returns>The position button.</returns>
		/// <param name="buttonType">Button type.</param>
		public Vector3 CalculatePositionButton (Button.ButtonType buttonType)
		{
			float x = 0;
			float y = 0;
			float z = 0;

			// Buttons are placed upward from the bottom edge of the content: Never is lowest, then
			// Later, then Write.
			y -= CalculateSizeContent ().y / 2;
			switch (buttonType) {
			case Button.ButtonType.Write:
				y += SIZE_BUTTON.y / 2;
				y += SIZE_BUTTON.y * 2;
				y += MARGIN_BUTTON.y * 5;
				y += MARGIN_BUTTON_NEVER_TOP;
				break;
			case Button.ButtonType.Lator:
				y += MARGIN_BUTTON.y;
				y += SIZE_BUTTON.y / 2;
				y += SIZE_BUTTON.y * 1;
				y += MARGIN_BUTTON.y * 3;
				y += MARGIN_BUTTON_NEVER_TOP;
				break;
			case Button.ButtonType.Never:
				y += SIZE_BUTTON.y / 2;
				y += MARGIN_BUTTON.y;
				break;
			}
			y += PADDING_CONTENT.y;

			// A negative z draws the buttons in front of the content image.
			z -= 20;

			return new Vector3 (x, y, z);
		}

		/// <summary>
		/// ストアで評価を促すための URL(Android Only)
		/// </summary>
		public const string URL_FORMAT = "market://details?id={0}";

		/// <summary>
		/// ボタン：「協力する」 を押下した際の既定実装
		/// </summary>
		/// <returns>The on button click write.</returns>
		public bool DefaultOnButtonClickWrite ()
		{
			// The market URL only opens on Android stores, using the configured Google Play
			// package name.
			Utilities.Application.OpenURL (URL_FORMAT.Sprintf (JALVIVIASetting.instance.googlePlayPackageName));

			// バージョン単位で表示不要のフラグを立てる
			PreviewLabs.PlayerPrefs.SetBool ("Review_NeverDisplay_{0}".Sprintf (UnityEngine.Application.version), true);

			// プレイヤープレフスをフラッシュ(ファイルに書き出す)
			PreviewLabs.PlayerPrefs.Flush ();

			return true;
		}

		/// <summary>
		/// ボタン：「あとで」 を押下した際の既定実装
		/// </summary>
		/// <returns>The on button click lator.</returns>
		public bool DefaultOnButtonClickLator ()
		{
			// バージョン単位で表示回数を書き換える
			PreviewLabs.PlayerPrefs.SetInt ("Review_DisplayCycleCount_{0}".Sprintf (UnityEngine.Application.version), displayCycleCount);

			// プレイヤープレフスをフラッシュ(ファイルに書き出す)
			PreviewLabs.PlayerPrefs.Flush ();

			return true;
		}

		/// <summary>
		/// ボタン：「以降表示しない」 を押下した際の既定実装
		/// </summary>
		/// <returns>The on button click never.</returns>
		public bool DefaultOnButtonClickNever ()
		{
			// バージョン単位で表示不要のフラグを立てる
			PreviewLabs.PlayerPrefs.SetBool ("Review_NeverDisplay_{0}".Sprintf (UnityEngine.Application.version), true);

			// プレイヤープレフスをフラッシュ(ファイルに書き出す)
			PreviewLabs.PlayerPrefs.Flush ();

			return true;
		}

		private bool CanDisplay ()
		{
			// Force mode ignores the never-display flag. The flag key includes the app version, so
			// a new version shows the dialog again.
			if (displayCycleMode != DisplayCycleMode.Force) {
				// バージョン単位で表示不要の場合は表示しない
				if (PreviewLabs.PlayerPrefs.GetBool ("Review_NeverDisplay_{0}".Sprintf (UnityEngine.Application.version), false)) {
					return false;
				}
			}

			bool ret = false;

			switch (displayCycleMode) {
			case DisplayCycleMode.Once:
				// Once mode shows the dialog while the AlreadyDisplay flag is unset, and sets it
				// when showing.
				ret =
					!PreviewLabs.PlayerPrefs.GetBool ("Review_AlreadyDisplay_{0}".Sprintf (UnityEngine.Application.version), false);
				if (ret) {
					PreviewLabs.PlayerPrefs.SetBool ("Review_AlreadyDisplay_{0}".Sprintf (UnityEngine.Application.version), true);
				}
				break;
			case DisplayCycleMode.Count:
				// Each check decrements the stored count. With the default of 3, the dialog first
				// shows on the third check, and the count keeps going down after that.
				int dcc = PreviewLabs.PlayerPrefs.GetInt ("Review_DisplayCycleCount_{0}".Sprintf (UnityEngine.Application.version), displayCycleCount) - 1;

				ret = (0 >= dcc);
				
				PreviewLabs.PlayerPrefs.SetInt ("Review_DisplayCycleCount_{0}".Sprintf (UnityEngine.Application.version), dcc);
				break;
			case DisplayCycleMode.Time:
				// The current time is wall-clock seconds since 1970 (UTC). The timestamp is stored
				// on the first check and whenever the dialog is shown.
				float current = (float)System.DateTime.UtcNow.Subtract (new System.DateTime (1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
				float last = PreviewLabs.PlayerPrefs.GetFloat ("Review_LastDisplayTimestamp_{0}".Sprintf (UnityEngine.Application.version), current);

				ret = ((current - last) >= displayCycleTime);
				if (ret || last == current) {
					PreviewLabs.PlayerPrefs.SetFloat ("Review_LastDisplayTimestamp_{0}".Sprintf (UnityEngine.Application.version), current);
				}
				break;
			case DisplayCycleMode.Force:
				ret = true;
				break;
			}

			return ret;
		}
	}
}
