/*
 * Lets the player drag an image that stays invisible at rest onto drop targets and reports which
 * kind of target it was released on. Start wires UniRx streams for the whole drag. Drag begin
 * enlarges and shows the image and shrinks its BoxCollider2D. Drag moves it under the pointer, and
 * trigger stay and exit keep DroppableItem current. Drag end restores the resting layout and maps
 * the target's ColliderType to an UdonName for the presenter. Guide prefabs are spawned from
 * presenter guide events only while no drag is running, and a drag begin destroys them.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using static JalsaTia.PribeTia.Domain.UseCase.GuideUseCase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.Udon {

	/// <summary>
	/// コールド汁うどん_派生系
	/// </summary>
	public class UdonCold : UIBehaviour, IView {

		// Properties.

		[SerializeField]
		private GameObject guidePrefab;

		private GameObject GuidePrefab => guidePrefab;

		private RectTransform Rect => rect;

		private BoxCollider2D Box2D => box2D;

		private Image DraggableImage => draggableImage;

		private AudioSource AudioSource => audioSource;

		/// <summary>
		/// Last object whose trigger overlapped the image's collider. It is set while overlapping
		/// and cleared on exit and at both drag ends, so a contact left over from an earlier drag
		/// is never reported.
		/// </summary>
		private GameObject DroppableItem { get; set; }

		private GameObject GuideObject { get; set; }

		/// <summary>
		/// True from drag begin to drag end; it blocks guide creation and tells OnApplicationPause
		/// whether a drag is open.
		/// </summary>
		private bool IsDrag { get; set; }

		// Fields.

		private RectTransform rect;

		private BoxCollider2D box2D;

		private Image draggableImage;

		private AudioSource audioSource;

		/// <summary>
		/// Resting local position, restored on start and after every drag.
		/// </summary>
		private readonly Vector3 DEFAULT_POS = new Vector3(277, -305, 0);

		private readonly Vector2 DEFAULT_SIZEDELTA = new Vector2(320, 300);

		private readonly Vector2 ANCHOR_POS_OFFSET = new Vector2(0, 100);

		private readonly float IMAGE_SCALE_MAG = 1.3f;

		private readonly Color BEGIN_COLOR = Color.white;

		/// <summary>
		/// Fully transparent white, so the image is invisible whenever no drag is running.
		/// </summary>
		private readonly Color END_COLOR = new Color(1, 1, 1, 0);

		private readonly Vector2 BEGIN_BOX2D_OFFSET = Vector2.zero;

		private readonly Vector2 END_BOX2D_OFFSET = Vector2.zero;

		/// <summary>
		/// コライダー判定パターン
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<ColliderType, UdonName> DIC_UDON_PATTERN =
			new System.Collections.Generic.Dictionary<ColliderType, UdonName>() {
				{ ColliderType.Normal, UdonName.ColdNormal },
				{ ColliderType.Large, UdonName.ColdLarge },
				{ ColliderType.Kamaage, UdonName.Kamaage },
			};

		/// <summary>
		/// ガイド判定パターン
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<UdonName, Vector2> DIC_GUIDE_PATTERN =
			new System.Collections.Generic.Dictionary<UdonName, Vector2>() {
				{ UdonName.ColdNormal, new Vector2(200F, 320F) },
				{ UdonName.ColdLarge, new Vector2(400F, 320F) },
			};

		// Protected methods.

		protected override void Start() {
			base.Start();
			// Initialize must run before the trigger subscriptions below, which need
			// draggableImage to be assigned.
			Initialize();

			// 開始系処理.
			this.OnBeginDragAsObservable()
				.Subscribe(x => { BeginDragProcess(); })
				.AddTo(this);

			// 作用系処理.
			this.OnDragAsObservable()
				.Subscribe(x => { DragProcess(x); })
				.AddTo(this);

			// 終了系処理.
			this.OnEndDragAsObservable()
				.Subscribe(x => { EndDragProcess(); })
				.AddTo(this);

			// コライダー接触している限り.
			(this.draggableImage as Component).OnTriggerStay2DAsObservable()
				.Subscribe(x => { DroppableItem = x.gameObject; })
				.AddTo(this);

			// コライダー外れた時.
			(this.draggableImage as Component).OnTriggerExit2DAsObservable()
				.Subscribe(x => { DroppableItem = null; })
				.AddTo(this);

			// 汁うどん注文時かつドラッグ中でない時.
			this.GetPresenter()
				.OnGuideUdonAsObservable()
				.Where(x => {
					// A guide request arriving during a drag is dropped, not queued;
					// EndDragProcess asks the presenter again through RePushGuideUdon once IsDrag
					// is false.
					return x.IsGuide && !IsDrag;
				})
				.Subscribe(x => {
					GuideStart(x.UdonName);
				})
				.AddTo(this);
		}

		// Private methods.

		private void Initialize() {
			// イベントハンドラを有効化.
			(this as Component).RegisterEventActivationHandler();

			// 初期値保持.
			this.rect = GetComponent<RectTransform>();
			this.box2D = GetComponent<BoxCollider2D>();
			this.draggableImage = GetComponent<Image>();
			this.audioSource = GetComponent<AudioSource>();
			this.Rect.localPosition = DEFAULT_POS;
			this.Rect.sizeDelta = DEFAULT_SIZEDELTA;
			this.DraggableImage.color = END_COLOR;
		}

		/// <summary>
		/// 開始系処理
		/// </summary>
		private void BeginDragProcess() {
			// 見た目変更.
			this.Rect.localScale = Vector3.one * IMAGE_SCALE_MAG;
			// The size becomes the sprite texture's pixel size, and with the 1.3 scale a 200×100
			// texture is drawn at 260×130 units.
			this.Rect.sizeDelta = new Vector2(DraggableImage.sprite.texture.width, DraggableImage.sprite.texture.height);
			this.DraggableImage.color = BEGIN_COLOR;

			// コライダー初期化.
			this.DroppableItem = null;
			this.Box2D.offset = BEGIN_BOX2D_OFFSET;
			// The collider shrinks to a tenth of the resting size, 320×300 → 32×30, so a target
			// registers only when this small box overlaps it.
			this.Box2D.size = DEFAULT_SIZEDELTA / 10;

			// ガイド削除.
			GuideStop();

			// ドラッグ状態に変更
			IsDrag = true;
		}

		/// <summary>
		/// 作用系処理
		/// </summary>
		/// <param name="pointer"></param>
		private void DragProcess(PointerEventData pointer) {
			Vector2 pos;
			// Converts the pointer's screen position into the parent's local space with
			// Camera.main, then lifts the image 100 units, e.g. local (50, -20) → anchoredPosition
			// (50, 80).
			RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform.parent.GetComponent<RectTransform>(), pointer.position, Camera.main, out pos);
			this.Rect.anchoredPosition = pos + ANCHOR_POS_OFFSET;
		}

		/// <summary>
		/// 終了系処理
		/// </summary>
		private void EndDragProcess() {
			// 位置初期化.
			this.Rect.localPosition = DEFAULT_POS;
			// Layout is restored before the drop check, which reads only the cached DroppableItem,
			// so moving first does not change its result.
			this.Rect.sizeDelta = DEFAULT_SIZEDELTA;
			this.Rect.localScale = Vector3.one;

			// 派生に比例した汁うどん判定処理.
			if (DroppableItem != null && DroppableItem.GetComponent<Droppable>()) {
				var pattern = DroppableItem.GetComponent<Droppable>().ColliderType;
				// Only a Kamaage target sets this flag; Normal and Large send false.
				var isKamaage = pattern == ColliderType.Kamaage ? true : false;

				// リスト内になければ無視.
				if (DIC_UDON_PATTERN.ContainsKey(pattern)) {
					// A ColliderType missing from the map gets neither sound nor presenter call.
					AudioSource.Play();
					this.GetPresenter().CheckOrderUdon(DIC_UDON_PATTERN[pattern], isKamaage);
				}
			}

			// 見た目変更.
			this.DraggableImage.color = END_COLOR;

			// コライダー初期化.
			this.DroppableItem = null;
			this.Box2D.offset = END_BOX2D_OFFSET;
			this.Box2D.size = DEFAULT_SIZEDELTA;

			// ドラッグ状態終了
			IsDrag = false;

			// 汁うどんガイド再リクエスト.
			this.GetPresenter().RePushGuideUdon();
		}

		/// <summary>
		/// ガイド開始
		/// </summary>
		private void GuideStart(UdonName udonName) {
			// 既存が残っていたら消す.
			GuideStop();
			// Only ColdNormal and ColdLarge have a guide entry; any other name, Kamaage included,
			// ends with no guide, since the old one is already gone.
			if (!DIC_GUIDE_PATTERN.ContainsKey(udonName)) { return; }
			GuideObject = Instantiate(GuidePrefab, this.transform);
			// The guide is created as a child of this object and is given the zero vector and the
			// table's vector, e.g. (200, 320) for ColdNormal.
			GuideObject.GetComponent<Guide>().OnStart(Vector2.zero, DIC_GUIDE_PATTERN[udonName]);
		}

		/// <summary>
		/// ガイド終了
		/// </summary>
		private void GuideStop() {
			if (GuideObject != null) {
				Destroy(GuideObject);
				// Clearing the reference turns a later GuideStop into a no-op.
				GuideObject = null;
			}
		}

		private void OnApplicationPause(bool pause) {
			// Pausing mid-drag ends the drag here, returning image, collider and IsDrag to rest; a
			// target overlapped at that moment is still reported.
			if (pause && IsDrag) {
				EndDragProcess();
			}
		}

	}

}
