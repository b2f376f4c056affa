using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion05.Operation
{
	/// <summary>
	/// CanSelectorBackgroundのクラス.
	/// </summary>
	public class CanSelectorBackground : Image, IAssemblySprite
	{
		/// <summary>
		/// Canリスト
		/// </summary>
		private CanSelector selector;

		/// <summary>
		/// 位置
		/// </summary>
		private Vector3 beforePosition;

		/// <summary>
		/// 左矢印
		/// </summary>
		private ArrowLeft arrowLeft;

		/// <summary>
		/// 右矢印
		/// </summary>
		private ArrowRight arrowRight;

		/// <summary>
		/// Prepares this instance.
		/// </summary>
		public override void Prepare()
		{
			// Size and imageSize are set before base.Prepare so the strip spans twice the screen
			// width from the start.
			size = new Vector2(Root.currentRoot.screenDimension.x * 2.0f, imageSize.y);
			imageSize = new Vector2(Root.currentRoot.screenDimension.x * 2.0f, imageSize.y);

			base.Prepare();
			onPrepareDelegateList.Add(() =>
			{
				return true;
			});
		}

		/// <summary>
		/// Perform this instance.
		/// </summary>
		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			selector = Instantiate<CanSelector>();
			arrowLeft = Container.instance.Instantiate<ArrowLeft>();
			// Arrows are parented to the selector so they scroll with the list.
			arrowLeft.parent = selector;
			arrowRight = Container.instance.Instantiate<ArrowRight>();
			arrowRight.parent = selector;
			AddEventHandler(EventTriggerType.Drag, OnDrag);
			AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
		}

		/// <summary>
		/// ゲームをスタートする.
		/// </summary>
		public void GameStart()
		{
			selector.GameStart();
		}

		/// <summary>
		/// ゲームを終了する.
		/// </summary>
		public void GameEnd()
		{
			arrowLeft.Stop();
			arrowRight.Stop();
		}

		/// <summary>
		/// ドラッグ
		/// </summary>
		/// <param name="eventData"> イベントデータ </param>
		private void OnDrag(PointerEventData eventData)
		{
			Vector3 nowPos = Root.instance.GetComponentInChildren<Camera>().ScreenToWorldPoint(eventData.position);
			nowPos.z = 0.0f;
			// Zero marks "no drag in progress"; the first drag event only records a position, so
			// the first delta is not measured from the origin.
			if (beforePosition != Vector3.zero)
			{
				selector.MoveScroll(nowPos.x - beforePosition.x);
			}

			beforePosition = nowPos;
		}

		/// <summary>
		/// ドラッグ終了
		/// </summary>
		/// <param name="eventData"> イベントデータ </param>
		private void OnEndDrag(PointerEventData eventData)
		{
			// Resetting to zero keeps the next drag from jumping by the distance between gestures.
			beforePosition = Vector3.zero;
		}

		/// <summary>
		/// Ons destroy.
		/// </summary>
		public override void OnDestroy()
		{
			// The arrows are made by the Container, not by this object, so they are destroyed here
			// by hand.
			Destroy(arrowLeft.gameObject);
			Destroy(arrowRight.gameObject);
		}
	}
}
