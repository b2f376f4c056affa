/*
 * Drives one preparation slot. It places itself by its model index, swaps its sprite when the
 * presenter reports a changed model, and lets the player drag a finished sushi onto the lane. A
 * drop is valid only when the lane flag set by Lane is true and the occupied flag set by
 * DeliverSushi is false. A valid drop plays sounds, passes the x position to DroppedMakeSushi and
 * resets the slot's model. Every drag ends with Initialize, which restores pivot, collider offset,
 * scale and position. While the model is Rice, pointer and drag input is ignored.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
	public class MakeSushi : UIBehaviour, IInjectableView<IMakeSushiModel>
	{
		private const float POSITION_X_OFFSET = -600;
		private const float POSITION_X_THRESHOLD = 600;

		[SerializeField]
		private AudioClip droppedToppingSushiSE = default;
		public AudioClip DroppedToppingSushiSE => this.droppedToppingSushiSE;

		[SerializeField]
		private AudioClip droppedMakeSushiSE = default;
		public AudioClip DroppedMakeSushiSE => this.droppedMakeSushiSE;

		[SerializeField]
		private AudioClip dontPutSushiSE = default;
		public AudioClip DontPutSushiSE => this.dontPutSushiSE;

		private Vector3 OriginalPosition { get; set; }
		private float OriginalColliderOffsetY { get; set; }
		private AudioSource[] AudioSourceArray { get; set; }

		private IMakeSushiModel MakeSushiModel { get; set; }

		public void Inject(IMakeSushiModel model)
		{
			this.MakeSushiModel = model;
		}

		protected override void Start()
		{
			base.Start();
			this.RegisterEventActivationHandler();

			this.AudioSourceArray = this.GetComponents<AudioSource>();

			// Slot x is -600 + 600 × index, so indices 0, 1 and 2 sit at -600, 0 and 600.
			this.transform.localPosition = new Vector3(POSITION_X_OFFSET + POSITION_X_THRESHOLD * this.MakeSushiModel.Index, this.transform.localPosition.y, this.transform.localPosition.z);
			this.OriginalPosition = this.transform.localPosition;

			this.GetComponent<Image>().sprite = this.MakeSushiModel.SushiImage;
			this.GetComponent<Image>().SetNativeSize();

			this.OnTriggerEnter2DAsObservable()
				.Subscribe(pointerEventData =>
				{
					// Lane overlap is tracked by the lane's own flag, so only other colliders
					// register this slot's index as a drop target.
					if (pointerEventData.name.Contains("Lane") == true)
					{
						return;
					}
					this.GetPresenter().AddDropMakeSushiIndex(this.MakeSushiModel.Index);
				});

			this.OnTriggerExit2DAsObservable()
				.Subscribe(pointerEventData =>
				{
					// Any collider that leaves removes the index, the lane included.
					this.GetPresenter().RemoveDropMakeSushiIndex(this.MakeSushiModel.Index);
				});

			this.GetPresenter().OnChangedMakeSushiModel(this.MakeSushiModel.Index)
				.Subscribe(makeSushiModel =>
				{
					// Riceならまだ何もレーンに置いていない状態なので例外
					if(makeSushiModel.SushiType != SushiType.Rice)
					{
						this.PlayDroppedToppingSushiSE();
					}
					// The stored model is replaced, so later drags and the name voice use the new
					// type.
					this.MakeSushiModel = makeSushiModel;
					this.GetComponent<Image>().sprite = makeSushiModel.SushiImage;
					this.GetComponent<Image>().SetNativeSize();
				})
				;

			this.OnPointerDownAsObservable()
				.Subscribe(_ =>
				{
					// 「シャリ」の状態でドラッグしても何もしない
					if (this.MakeSushiModel.SushiType == SushiType.Rice)
					{
						return;
					}
					// Moving the pivot from the bottom to the centre and raising the slot by half
					// its height keeps the image in place. Zeroing the collider offset recentres
					// the collider, and its old offset is saved for Initialize. SetAsLastSibling
					// draws the slot above its siblings.
					this.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
					this.transform.localPosition = new Vector3(this.OriginalPosition.x, this.OriginalPosition.y + this.GetComponent<RectTransform>().sizeDelta.y / 2, this.OriginalPosition.z);
					var collider = this.transform.GetComponent<Collider2D>();
					this.OriginalColliderOffsetY = collider.offset.y;
					collider.offset = new Vector2(collider.offset.x, 0.0f);
					this.transform.SetAsLastSibling();
				})
				;

			this.OnPointerUpAsObservable()
				.Subscribe(_ =>
				{
					// 「シャリ」の状態でドラッグしても何もしない
					if (this.MakeSushiModel.SushiType == SushiType.Rice)
					{
						return;
					}
					// Resets the lifted slot unless the lane is under it and the spot is free; in
					// that case the reset is left to the end-drag handler.
					if (this.GetPresenter().GetDropDeliverSushi() == false ||
						this.GetPresenter().GetPutOnDeliverSushi() == true)
					{
						this.Initialize();
					}
				})
				;

			this.OnDragAsObservable()
				.Subscribe(pointerEventData =>
				{
					// 「シャリ」の状態でドラッグしても何もしない
					if (this.MakeSushiModel.SushiType == SushiType.Rice)
					{
						return;
					}
					// Shrinks the slot to 0.45 while dragging and moves it to the pointer's world
					// point, found with the main camera.
					this.transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);
					var globalMousePos = new Vector3();
					RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointerEventData.position, Camera.main, out globalMousePos);
					this.transform.position = globalMousePos;
				})
				;

			this.OnEndDragAsObservable()
				.Subscribe(PointerEventData =>
				{
					// 「シャリ」の状態でドラッグしても何もしない
					if (this.MakeSushiModel.SushiType == SushiType.Rice)
					{
						return;
					}
					if(this.GetPresenter().GetDropDeliverSushi() == true &&
						this.GetPresenter().GetPutOnDeliverSushi() == false)
					{
						this.PlayDroppedMakeSushiSE();
						this.PlaySushiNameVoice();
						// The model's type is read for the name voice before InitializeMakeSushi
						// resets this index.
						this.GetPresenter().DroppedMakeSushi(this.transform.localPosition.x, this.MakeSushiModel);
						this.GetPresenter().InitializeMakeSushi(this.MakeSushiModel.Index);
					}
					else
					{
						this.PlayDontPutSushiSE();	
					}
					this.Initialize();
				})
				;
		}

		/// <summary>
		/// Puts back the pointer-down changes. The collider offset comes from the value saved on
		/// pointer down.
		/// </summary>
		private void Initialize()
		{
			var collider = this.transform.GetComponent<Collider2D>();
			collider.offset = new Vector2(collider.offset.x, this.OriginalColliderOffsetY);
			this.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.0f);
			this.transform.localScale = Vector3.one;
			this.transform.localPosition = this.OriginalPosition;
		}

		/// <summary>
		/// Sound effects play on the first AudioSource and the name voice on the second, so the
		/// object needs at least two AudioSource components.
		/// </summary>
		private void PlayDroppedToppingSushiSE()
		{
			this.AudioSourceArray[0].PlayOneShot(this.DroppedToppingSushiSE);
		}

		private void PlayDroppedMakeSushiSE()
		{
			this.AudioSourceArray[0].PlayOneShot(this.DroppedMakeSushiSE);
		}

		private void PlayDontPutSushiSE()
		{
			this.AudioSourceArray[0].PlayOneShot(this.DontPutSushiSE);
		}

		private void PlaySushiNameVoice()
		{
			var sushiNameModel = this.GetPresenter().GetSushiNameModel(this.MakeSushiModel.SushiType);
			this.AudioSourceArray[1].PlayOneShot(sushiNameModel.Clip);
		}
	}
}
