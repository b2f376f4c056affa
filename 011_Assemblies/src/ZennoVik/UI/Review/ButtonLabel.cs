/*
 * Text label drawn over a Review Button. Its prepare delegate waits until button is assigned. It
 * then builds a map from each button type to a localized string with built-in fallbacks. The text
 * is the entry for button.buttonType, wrapped in a color tag.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using System.Collections.Generic;
using UnityEngine;

namespace ZennoVik.UI.Review
{
	public class ButtonLabel : Text
	{
		public Button button;

		static Dictionary<Button.ButtonType, string> buttonLabelMap;

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public ButtonLabel () { }

		/// <summary>
		/// Execute preparation.
		/// </summary>
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add (() => {
				if (null == button) {
					return(false);
				}

				buttonLabelMap = new Dictionary<Button.ButtonType, string>{
					{ Button.ButtonType.Write, I18N.GetString ("Review.ButtonWrite", "協力する") },
					{ Button.ButtonType.Lator, I18N.GetString ("Review.ButtonLator", "あとで") },
					{ Button.ButtonType.Never, I18N.GetString ("Review.ButtonNever", "以降表示しない") },
				};

				size = Container.SIZE_BUTTON;
				areaSize = size;
				// With the default color value this yields "<color=#666666>label</color>", where
				// label is the mapped string.
				text = "<color=#{1}>{0}</color>".Sprintf (buttonLabelMap [button.buttonType], I18N.GetString ("ui_default_font_color", "666666"));
				fontSize = Container.FONT_SIZE_BUTTON;
				uiText.horizontalOverflow = HorizontalWrapMode.Wrap;
				uiText.verticalOverflow = VerticalWrapMode.Truncate;
				uiText.resizeTextMaxSize = 60;
				// Best fit shrinks the text to fit the button-sized area, never above size 60,
				// while vertical overflow is cut off.
				uiText.resizeTextForBestFit = true;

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
		}
	}
}
