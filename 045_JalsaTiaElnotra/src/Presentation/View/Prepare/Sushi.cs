/*
 * One sushi piece in the prepare scene, built from an injected IPrepareSushiModel. Start places
 * the piece by its Index and fills the name plate and three state sprites from the model. Each
 * accepted tap reads the current state from the presenter. For Raw, it binds this piece's
 * animators into the fillet timelines and plays the change timeline. For Fillet, it does the same
 * for topping and then reports that the sushi is done. The presenter advances the state after each
 * step. Index picks the left, center or right entry in the four timeline arrays, so it must be 0
 * to 2.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.Prepare
{
	public class Sushi : UIBehaviour, IInjectableView<IPrepareSushiModel>
	{
		// 表示位置 X のオフセットです
		const float POSITION_X_OFFSET = -680f;

		// 表示位置 X の間隔です
		const float POSITION_X_THRESHOLD = 680f;

		// すしのタップを受け付ける間隔です
		const float DURATION_ENABLE_SUSHI = 1.5f;

		/// <summary>
		/// Set by Inject, which must run before Start because Start reads it at once.
		/// </summary>
		IPrepareSushiModel PrepareSushiModel { get; set; }

		// Inspector
		[SerializeField]
		Image namePlateImage; // ネームプレート

		// Inspector
		[SerializeField]
		GameObject sushiPrefab; // すしアニメーション Prefab

		// Inspector
		[SerializeField]
		GameObject smokeEffectPrefab; // 煙エフェクトアニメーション Prefab

		// Inspector
		[SerializeField]
		GameObject shineEffectPrefab; // 光エフェクトアニメーション Prefab

		// Inspector
		[SerializeField]
		Image sushiStateRawImage; // すしの状態を切り替える画像（生）

		// Inspector
		[SerializeField]
		Image sushiStateFilletImage; // すしの状態を切り替える画像（フィレ）

		// Inspector
		[SerializeField]
		Image sushiStateToppingImage; // すしの状態を切り替える画像（トッピング）

		// ネームプレートです
		Image NamePlateImage { get { return this.namePlateImage; } }

		// すしアニメーション Prefab です
		GameObject SushiPrefab { get { return this.sushiPrefab; } }

		// 煙エフェクトアニメーション Prefab です
		GameObject SmokeEffectPrefab { get { return this.smokeEffectPrefab; } }

		// 光エフェクトアニメーション Prefab です
		GameObject ShineEffectPrefab { get { return this.shineEffectPrefab; } }

		// すしの状態を切り替える画像（生）です
		Image SushiStateRawImage { get { return this.sushiStateRawImage; } }

		// すしの状態を切り替える画像（フィレ）です
		Image SushiStateFilletImage { get { return this.sushiStateFilletImage; } }

		// すしの状態を切り替える画像（トッピング）です
		Image SushiStateToppingImage { get { return this.sushiStateToppingImage; } }

		// すしの状態を切り替えタイムラインです
		static readonly TimelineName.Prepare[] TIMELINE_NAME_CHANGE_SUSHI_STATE_FILLET = new TimelineName.Prepare[] {
			TimelineName.Prepare.ChangeSushiStateFillet_SushiLeft,
			TimelineName.Prepare.ChangeSushiStateFillet_SushiCenter,
			TimelineName.Prepare.ChangeSushiStateFillet_SushiRight,
		};

		// フィレ状態の待機タイムラインです
		static readonly TimelineName.Prepare[] TIMELINE_NAME_WAIT_FILLET = new TimelineName.Prepare[]{
			TimelineName.Prepare.WaitSushiStateFillet_SushiLeft,
			TimelineName.Prepare.WaitSushiStateFillet_SushiCenter,
			TimelineName.Prepare.WaitSushiStateFillet_SushiRight,
		};

		// すしの状態を切り替えタイムラインです
		static readonly TimelineName.Prepare[] TIMELINE_NAME_CHANGE_SUSHI_STATE_TOPPING = new TimelineName.Prepare[] {
			TimelineName.Prepare.ChangeSushiStateTopping_SushiLeft,
			TimelineName.Prepare.ChangeSushiStateTopping_SushiCenter,
			TimelineName.Prepare.ChangeSushiStateTopping_SushiRight,
		};

		// トッピング状態の待機タイムラインです
		static readonly TimelineName.Prepare[] TIMELINE_NAME_WAIT_TOPPING = new TimelineName.Prepare[]{
			TimelineName.Prepare.WaitSushiStateTopping_SushiLeft,
			TimelineName.Prepare.WaitSushiStateTopping_SushiCenter,
			TimelineName.Prepare.WaitSushiStateTopping_SushiRight,
		};

		// すしのモデルを代入します
		public void Inject(IPrepareSushiModel model)
		{
			// 外側から依存性を注入されるメソッドです
			this.PrepareSushiModel = model;
		}

		/// <summary>
		/// Position x is -680 + 680 × Index, so Index 0 gives -680, 1 gives 0 and 2 gives 680. The
		/// y value is fixed at -130.
		/// </summary>
		protected override void Start()
		{
			// RectTransformの表示位置を決定します
			this.GetComponent<RectTransform>().anchoredPosition = new Vector2(POSITION_X_OFFSET + POSITION_X_THRESHOLD * this.PrepareSushiModel.Index, -130f);

			// ネームプレートを表示します
			this.NamePlateImage.sprite = this.PrepareSushiModel.NamePlateImage;
			this.NamePlateImage.SetNativeSize();

			// すしの各状態の画像を設定します
			this.SushiStateRawImage.sprite = this.PrepareSushiModel.SushiImageDictionary[SushiState.Raw];
			// SushiImageDictionary must hold the Raw, Fillet and Topping keys, or the indexer
			// throws KeyNotFoundException.
			this.SushiStateRawImage.SetNativeSize();
			this.SushiStateFilletImage.sprite = this.PrepareSushiModel.SushiImageDictionary[SushiState.Fillet];
			this.SushiStateFilletImage.SetNativeSize();
			this.SushiStateToppingImage.sprite = this.PrepareSushiModel.SushiImageDictionary[SushiState.Topping];
			this.SushiStateToppingImage.SetNativeSize();

			// すしのイベント登録
			this.OnPointerDownAsObservable()
				.ThrottleFirst(TimeSpan.FromSeconds(DURATION_ENABLE_SUSHI))
				.Subscribe(_ =>
				{
					// すしの状態がどこまで進んでいるかを取得
					SushiState sushiState = this.GetPresenter().GetCurrentSushiState(this.PrepareSushiModel.Index);

					// The state comes from the presenter on each tap. ThrottleFirst lets the first
					// tap through and drops the rest for 1.5 s, so taps at 0 s and 1.0 s give one
					// step and a tap at 1.6 s gives another.
					switch (sushiState)
					{
						// The bindings are set before Play, so the "Pump1st" and "Show" tracks
						// drive this piece's sushi and smoke animators, and "Wait2nd" in the
						// fillet wait timeline drives the sushi animator. The state advances right
						// after Play, without waiting for the timeline to end.
						case SushiState.Raw:
							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_CHANGE_SUSHI_STATE_FILLET[this.PrepareSushiModel.Index],
									"Pump1st",
									this.SushiPrefab.GetComponent<Animator>()
								);

							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_CHANGE_SUSHI_STATE_FILLET[this.PrepareSushiModel.Index],
									"Show",
									this.SmokeEffectPrefab.GetComponent<Animator>()
								);

							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_WAIT_FILLET[this.PrepareSushiModel.Index],
									"Wait2nd",
									this.SushiPrefab.GetComponent<Animator>()
								);

							// 状態切り替えのタイムラインを再生
							this
								.GetPresenter()
								.GetPlayableDirector(TIMELINE_NAME_CHANGE_SUSHI_STATE_FILLET[this.PrepareSushiModel.Index])
								.Play();

							// すしの状態を変更します
							this.GetPresenter().ProceedSushiState(this.PrepareSushiModel.Index);
							break;

						// Binds the sushi, smoke and shine animators into the topping change
						// timeline, and binds the shine animator to "Wait" in the topping wait
						// timeline. After the state advances, PreparedSushi reports this piece as
						// finished.
						case SushiState.Fillet:
							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_CHANGE_SUSHI_STATE_TOPPING[this.PrepareSushiModel.Index],
									"Pump2nd",
									this.SushiPrefab.GetComponent<Animator>()
								);

							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_CHANGE_SUSHI_STATE_TOPPING[this.PrepareSushiModel.Index],
									"ShowSmokeEffect",
									this.SmokeEffectPrefab.GetComponent<Animator>()
								);

							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_CHANGE_SUSHI_STATE_TOPPING[this.PrepareSushiModel.Index],
									"ShowShineEffect",
									this.ShineEffectPrefab.GetComponent<Animator>()
								);

							// タイムラインアセットが所持する AnimationTrack にバインドするオブジェクトを動的に指定
							this
								.GetPresenter()
								.SetGenericBindingByPlayableAssetName(
									TIMELINE_NAME_WAIT_TOPPING[this.PrepareSushiModel.Index],
									"Wait",
									this.ShineEffectPrefab.GetComponent<Animator>()
								);

							// 状態切り替えのタイムラインを再生
							this
								.GetPresenter()
								.GetPlayableDirector(TIMELINE_NAME_CHANGE_SUSHI_STATE_TOPPING[this.PrepareSushiModel.Index])
								.Play();

							// すしの状態を変更します
							this.GetPresenter().ProceedSushiState(this.PrepareSushiModel.Index);

							// すし完成時の処理
							this.GetPresenter().PreparedSushi();
							break;

						// Topping or any other state ignores the tap, so a finished piece goes no
						// further.
						default:
							break;
					}
				}
			);
		}
	}
}
