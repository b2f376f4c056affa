/*
 * A debug button that toggles the stored Pavilion06 stamp count between 99 and 0, showing alpha
 * 0.5 while the count is 99 and 1.0 otherwise. Perform sets the starting alpha from the stored
 * count. After that, each tap flips the count: 5 becomes 99, any count other than 99 also becomes
 * 99, and 99 becomes 0.
 */
using System.Collections;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion06.Title
{
	public class DEBUG_ButtonStamp : Image, IAssemblySprite
	{
		public DEBUG_ButtonStamp()
		{
		}

		public override void Prepare()
		{
			base.Prepare();
			// required
			// 準備用デリゲート
			onPrepareDelegateList.Add(()=>{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine (base.Perform ());

			if(DAO.Prefs.GameDataPavilion06.GetStampNum() == 99)
			{
				alpha = 0.5f;
			}
			else
			{
				alpha = 1.0f;
			}

			this.AddEventHandler(EventTriggerType.PointerDown, (EventData) => {
				if(DAO.Prefs.GameDataPavilion06.GetStampNum() != 99)
				{
				    DAO.Prefs.GameDataPavilion06.SetStampNum(99);
					alpha = 0.5f;
				}
				else
				{
				    DAO.Prefs.GameDataPavilion06.SetStampNum(0);
					alpha = 1.0f;
				}
			});
		}
	}
}
