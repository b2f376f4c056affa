/*
 * Marks objects that carry an IDroppable component as droppable while they overlap this 2D trigger
 * collider, and clears the mark when they leave it.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using JalsaTia.Soltadex.Presentation.View.CharacterWear;

namespace Jalsatia.Soltadex.Presentation.View.CharacterWear
{
	public class DropArea : UIBehaviour, CAFU.Core.Presentation.View.IView
	{
		public Collider2D Area;

		protected override void Start()
		{
			base.Start();
			// Stay fires on every physics step while the overlap lasts, so CanDrop is set to true
			// again and again.
			Area.OnTriggerStay2DAsObservable()
				.Where(it => it.gameObject.GetComponent<IDroppable>() != null)
				.Select(it => it.gameObject.GetComponent<IDroppable>())
				.Subscribe(it =>
				{
					it.CanDrop = true;
				})
				.AddTo(this);

			Area.OnTriggerExit2DAsObservable()
				.Where(it => it.gameObject.GetComponent<IDroppable>() != null)
				.Select(it => it.gameObject.GetComponent<IDroppable>())
				.Subscribe(it =>
				{
					it.CanDrop = false;
				})
				.AddTo(this);
		}
	}
}
