/*
 * Title and message text assemblies for the review UI. Each adds a prepare delegate that reads
 * layout and text from the review Container singleton, so that instance must exist before the
 * delegates run. Both wrap their text in a rich-text colour tag. The tag's hex value comes from
 * the "ui_default_font_color" I18N key, with "666666" as the fallback. Perform only defers to the
 * base text behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Utilities;
using ZennoVik.Libraries;

using UniRx;

namespace ZennoVik.UI.Review
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class ContentMessage : ZennoVik.Assemblies.Core.Text
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public ContentMessage() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					position = (Vector2)Container.instance.CalculatePositionContentMessage();
					// {0} receives the message and {1} the colour hex, giving
					// "<color=#666666>message</color>" when the fallback colour is used.
					text = "<color=#{1}>{0}</color>".Sprintf(Container.instance.textMessage, I18N.GetString("ui_default_font_color", "666666"));
					fontSize = Container.FONT_SIZE_MESSAGE;
					size = Container.instance.CalculateSizeContentMessage();
					// The wrap area matches the computed size, and horizontal wrapping makes long
					// messages break into lines inside it.
					areaSize = size;
					uiText.horizontalOverflow = HorizontalWrapMode.Wrap;
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}

	//------------------------------------------------------------------------------------------------------------------------------
	public class ContentTitle : ZennoVik.Assemblies.Core.Text
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public ContentTitle() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
				{
					position = (Vector2)Container.instance.CalculatePositionContentTitle();
					// Unlike the message, no size, area or wrap mode is set, so the title keeps
					// the base text's layout settings.
					text = "<color=#{1}>{0}</color>".Sprintf(Container.instance.textTitle, I18N.GetString("ui_default_font_color", "666666"));
					fontSize = Container.FONT_SIZE_TITLE;
					return true;
				}
			);
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
		}
	}
}
