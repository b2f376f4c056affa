/*
 * Jelly brush that the player drags over the pie; every 50 drag events it reports one more step to
 * the container, and after four steps it removes itself.
 */
using System.Collections;

namespace Assemblies.Pavilion01.ApplePie03
{
	using ZennoVik.Assemblies.Core;

	public class IcnBrush : ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		/// <summary>
		/// Number of completed 50-drag batches, from 0 up to 4.
		/// </summary>
		int state = 0;
		/// <summary>
		/// Drag events seen in the current batch; it resets to 0 at 50.
		/// </summary>
		int count = 0;

		public override void Prepare()
		{
			base.Prepare();

			this.onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return base.StartCoroutine(base.Perform());

			//! NOTE: セッティング.
			ZennoVik.Libraries.ResourceLoader.instance.PlayVoice("Pavilion01/applepie/VO_guide_spread_jelly");

			ZennoVik.Behaviours.Draggable component = ZennoVik.Behaviours.Draggable.AddComponentTo(
				this,
				ZennoVik.Behaviours.Draggable.DragType.Both,
				false,
				null,
				null);
			// Limits dragging to 300 units in each of the four directions.
			component.movableAmount = new ZennoVik.Behaviours.Draggable.MovableAmount(300f, 300f, 300f, 300f);

			this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, OnDrag);
		}

		void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
		{
			// The brush is only destroyed on the first drag after the fourth report, so it stays
			// on screen until the player drags once more.
			if (state == 4)
			{
				Destroy(this.gameObject);
				return;
			}

			if (!ZennoVik.Libraries.ResourceLoader.instance.IsPlayingSE())
			{
				ZennoVik.Libraries.ResourceLoader.instance.PlaySE("Pavilion01/Processing/SE_spread");
			}

			count++;
			if (count == 50)
			{
				count = 0;
				state++;

				Container.instance.PutJelly(state);
			}
		}
	}
}
