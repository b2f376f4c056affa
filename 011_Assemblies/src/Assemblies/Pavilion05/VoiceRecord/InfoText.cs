/*
 * Shows the dialog's message image for the InfoWindow type. InfoWindow sets the type after
 * instantiation, and the image, plus the position for Delete, is chosen during preparation.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoText : Image, IAssemblySprite
	{
		public InfoWindow.Type type = InfoWindow.Type.None;

		public InfoText()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// None means the window has not yet passed its type, so preparation fails until it
				// does.
				if( type == InfoWindow.Type.None )
				{
					return false;
				}

				switch( type )
				{
					case InfoWindow.Type.Rec:
						imageName = "info_rec";
						break;
					case InfoWindow.Type.Play:
						imageName = "info_play";
						break;
					case InfoWindow.Type.Delete:
						imageName = "info_delete";
						// Only Delete moves the text: x is kept and y becomes 225, leaving room
						// for the yes and no buttons that Delete dialogs add.
						position = new UnityEngine.Vector2(position.x, 225);
						break;
					default:
						break;
				}
				return true;
			});
		}

		// アセットバンドル変更版
		public override IEnumerator Perform()
		{
			// スプライト生成
			yield return StartCoroutine(base.Perform());
		}
	}

}
