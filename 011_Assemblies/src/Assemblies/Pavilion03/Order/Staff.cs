/*
 * Staff sprite on the order screen, chosen by the staff model's index. Its Talk methods play the
 * staff voice lines for that index. TalkOrder and TalkOK match the audio queued for the Order
 * mode, and TalkWaiting and TalkOrderComplete match the audio queued for OrderComplete.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;

using ZennoVik;

using ZennoVik.Libraries;

using ZennoVik.Assemblies.Core;

using ZennoVik.UI;

using Models.Pavilion03;
using Image = ZennoVik.Assemblies.Core.Image;



namespace Assemblies.Pavilion03.Order

{

	public class Staff : Image, IAssemblySprite

	{

		public Staff()

		{

		}



		public override void Prepare()

		{

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				// Sprite name only, such as "staff_02" for index 2; it is looked up in the sprite
				// sheets that Container queued.
				imageName = "staff_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index);



				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}



		public void TalkOrder()

		{

			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX+"VO_staff_order_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index), true);

		}



		public void TalkOK()

		{

			// Plays two lines in a row: the OK voice, then, after it finishes, the window voice.
			sequence.Init("StaffTalkOK").PlayVoice(Container.RESOURCE_PREFIX+"VO_staff_ok_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)).WaitForFinishPlayVoice().PlayVoice(Container.RESOURCE_PREFIX+"VO_staff_window_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index)).Run();

		}		



		public void TalkWaiting()

		{

			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX+"VO_staff_waiting_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index), true);

		}



		public void TalkOrderComplete()

		{

			ResourceLoader.instance.PlayVoice(Container.RESOURCE_PREFIX+"VO_staff_order_complete_{0:D2}".Sprintf(Models.Pavilion03.Staff.instance.index), true);

		}

	}

}
