/*
 * Shows the dialog icon matching the InfoWindow type. InfoWindow copies its own type into this
 * field after instantiation, and the sprite name is picked from that type during preparation.
 */
using System.Collections;
using UnityEngine.EventSystems;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.VoiceRecord
{
	public class InfoIcon : Image, IAssemblySprite
	{
		public InfoWindow.Type type = InfoWindow.Type.None;

		public InfoIcon()
		{
		}

		//----------------------------------------------------------------

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate () {
				// None marks the type as not yet copied from the window, so preparation fails
				// until InfoWindow has set it.
				if( type == InfoWindow.Type.None )
				{
					return false;
				}

				// Rec and Play use their "_on" button sprites ("btn_1_rec_on", "btn_2_play_on"),
				// while Delete uses "btn_3_delete"; any other value leaves imageName unchanged.
				switch( type )
				{
					case InfoWindow.Type.Rec:
						imageName = "btn_1_rec_on";
						break;
					case InfoWindow.Type.Play:
						imageName = "btn_2_play_on";
						break;
					case InfoWindow.Type.Delete:
						imageName = "btn_3_delete";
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
