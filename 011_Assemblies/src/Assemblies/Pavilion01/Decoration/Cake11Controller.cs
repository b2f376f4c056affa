/*
 * Runs the character cake decoration. Preparation picks the simple or the full model by cake type,
 * then shows the sample and the sponge. Execution walks through three phases in fixed order: four
 * cream pattern taps, with each tap item created only after the previous target reports; dragged
 * whipped cream placed on the nearest matching target; and a down-and-up swipe that sets the sash.
 * Receiver callbacks set the flags that WaitForResult polls. The decorations list holds the cream
 * pattern targets first and is then replaced by the whipped cream targets. PrepareDecoration must
 * run first, since it creates the model and the sample display.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Configurations;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Models.Pavilion01;
using Models.Pavilion01.Decoration;
using System.Collections.Generic;
using UnityEngine;
using Rect = UnityEngine.Rect;
using Enumerates = Models.Pavilion01.Enumerates;
using Base = ZennoVik.Assemblies.Core.Base;

namespace Assemblies.Pavilion01.Decoration
{
	/// <summary>
	///11回目
	///キャラクターケーキ
	///コントローラークラス
	/// </summary>
	public class Cake11Controller : AbstractDecorationController
	{
		#region Public Fields

		/// <summary>
		/// Declared as DCRCake11 but may hold a DCRCake11_2, depending on the choice made in
		/// PrepareDecoration.
		/// </summary>
		public DCRCake11 model;

		/// <summary>
		/// Set by the CreamPattern4 case of CheckEnableCreamPatternDecoration, which releases the
		/// first WaitForResult.
		/// </summary>
		public bool isFinishCreamPatternDecorationPart;
		/// <summary>
		/// Set once no whipped cream target is left in Disable.
		/// </summary>
		public bool isFinishTopDecorationPart;
		/// <summary>
		/// Set once no sash target is left in Disable.
		/// </summary>
		public bool isFinishSideDecorationPart;

		public FingerNavigation fingerNavigation;

		#endregion

		#region Private Fields

		private SampleBackground background;
		private SampleThumbnail thumbnail;
		/// <summary>
		/// Reassigned on each pass of the sash loop, so once the loop finishes it holds the last
		/// side item created.
		/// </summary>
		private FixedSenderItem sideDeco;

		/// <summary>
		/// Grows by one item per finished step, so entry n holds the item for CreamPattern n+1; the
		/// switch in CheckEnableCreamPatternDecoration relies on that index order.
		/// </summary>
		private List<FixedSenderItem> creamPatternItems;

		#endregion

		#region Public Variables

		/// <summary>
		/// Shared by two phases: it first holds the cream pattern targets and is then replaced by
		/// the whipped cream targets. DecorateCreamPattern, DecorateTop and
		/// CheckEnableTopDecorations all read whichever list was assigned last.
		/// </summary>
		public List<ReceiverItem> decorations;
		/// <summary>
		/// DecorateSash always marks entry 0, so the sash map needs at least one target.
		/// </summary>
		public List<ReceiverItem> sideDecorations;

		#endregion

		#region Private Propertys

		/// <summary>
		/// デコレーション作業エリア
		/// </summary>
		/// <value>The decoration hit area.</value>
		private Rect decorationHitArea
		{
			get
			{
				return new Rect(-600f, -800f, 1200f, 1000f);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// デコレーションの開始
		/// 準備
		/// </summary>
		public override void PrepareDecoration()
		{
			// Cake11_2 gets the simple model; every other cake type falls back to the full
			// DCRCake11.
			if (Cake.instance.cakeType == Enumerates.CakeType.Cake11_2) // キャラクターケーキ シンプル
                model = new DCRCake11_2();
            else
				model = new DCRCake11();
			
			sequence.InitOrLoad("perpareDecoration")
				// デコレーションのお手本表示
				.Add(() =>
				{
					ShowDecorationSample();
				})
				// スポンジの表示
				.Add(() =>
				{
					ShowSponge();
				})
				.Add(() =>
				{
					// Raised in its own step after the sponge and before the voice guide starts.
					isFinishPrepare = true;
				})
				// 音声ガイドの再生
				.Add(() =>
				{
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_09");
				})
				.Run();
		}

		/// <summary>
		/// デコレーションの開始
		/// 実行
		/// </summary>
		public override void ExecuteDecoration()
		{
			sequence.InitOrLoad("executeDecoration")
				// 2次元コードへのクリーム載せ
				.Add(() =>
				{
					// デコレーションアイテムの配置
					creamPatternItems = new List<FixedSenderItem>();
					// Only the first pattern item is created here; the rest appear one by one from
					// CheckEnableCreamPatternDecoration.
					creamPatternItems.Add(SetupCreamPatternDecoration(model.creamPatternItems[0]));
					creamPatternItems[0].DisplayFingerNavigation();
				})
				// 2次元コードへのクリーム載せの負荷台紙の表示
				.Add(() =>
				{
					// デコレーションアイテムリストの初期化
					decorations = new List<ReceiverItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemMap in model.creamPatternItemMap)
					{
						var decorationItem = Container.instance.Instantiate<ReceiverItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemMap);
						decorationItem.DidEnableDecoSprite = CheckEnableCreamPatternDecoration;
						// Pattern targets start both disabled and hidden, whereas the whipped
						// cream targets are only disabled.
						decorationItem.DisableWithHide();
						decorations.Add(decorationItem);
					}
				})
				// 2次元コードへのクリーム載せのチェック
				.WaitForResult(() =>
				{
					return isFinishCreamPatternDecorationPart;
				})
				// 2次元コードへのクリーム載せ完了の効果音
				.Add(() =>
				{
					ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_cream_pattern_finish");
				})
				// 音声ガイドの再生
				.Add(() =>
				{
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_10");
				})
				.WaitForFinishPlayVoice()
				.Add(() =>
				{
					// Starts only after VO_guide_10 has finished, so the two guides do not
					// overlap.
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02");
				})
				// ホイップクリームの配置
				.Add(() =>
				{
					// デコレーションアイテムのリストアップ
					SynchronaizedAnimationComponents = new List<Base>();
					SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
					SynchronaizedAnimationComponents.Add(senderItemsBackground);
					// デコレーションアイテムの表示
					foreach (var decorationItemModel in model.topDecorationItems)
					{
						SenderItem decorationItem = Container.instance.Instantiate<SenderItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemModel);
						decorationItem.DidDragDecorationItem = DecorateTop;
						SynchronaizedAnimationComponents.Add(decorationItem);
					}
					// アニメーションコンポーネントのフェードイン
					FadeInSynchronaizedAnimationComponents();
				})
				// ホイップクリームの配置の負荷台紙の表示
				.Add(() =>
				{
					// デコレーションアイテムリストの初期化
					decorations = new List<ReceiverItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemMap in model.topDecorationItemMap)
					{
						// These targets replace the cream pattern targets in decorations; from
						// here on, the list holds only whipped cream targets.
						var decorationItem = Container.instance.Instantiate<ReceiverItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemMap);
						decorationItem.DidEnableDecoSprite = CheckEnableTopDecorations;
						decorationItem.Disable();
						decorations.Add(decorationItem);
					}
				})
				// ホイップクリームの配置のチェック
				.WaitForResult(() =>
				{
					return isFinishTopDecorationPart;
				})
				// ホイップクリームの配置に関連するアイテムをフェードアウト
				.Add(() =>
				{
					FadeOutSynchronaizedAnimationComponents();
					SynchronaizedAnimationComponents = null;
				})
				// サッシの配置ガイド
				.Add(() =>
				{
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_01");
				})
				.Wait(2f)
				// サッシの配置
				.Add(() =>
				{
					// デコレーションアイテムのリストアップ
					SynchronaizedAnimationComponents = new List<Base>();
					SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
					SynchronaizedAnimationComponents.Add(senderItemsBackground);
					// デコレーションアイテムの表示
					foreach (var decorationItemModel in model.sideDecorationItems)
					{
						sideDeco = Container.instance.Instantiate<FixedSenderItem>();
						sideDeco = SetupSpriteWithModelItem(sideDeco, decorationItemModel);
						// Side items respond to a down-then-up swipe with a drag threshold of 50,
						// not to a drop at a position.
						sideDeco.direction = FixedSenderItem.Direction.SwipeDownAndUp;
						sideDeco.thresouldDragDistance = 50f;
						sideDeco.DidDragFixedDecorationItem = DecorateSash;
						SynchronaizedAnimationComponents.Add(sideDeco);
					}
					// アニメーションコンポーネントのフェードイン
					FadeInSynchronaizedAnimationComponents();
				})
				// サッシの貼り付けの負荷台紙の表示
				.Add(() =>
				{
					// デコレーションアイテムリストの初期化
					sideDecorations = new List<ReceiverItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemMap in model.sideDecorationItemMap)
					{
						var decorationItem = Container.instance.Instantiate<ReceiverItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemMap);
						decorationItem.DidEnableDecoSprite = CheckEnableSideDecorations;
						// Unlike the cream pattern and whipped cream targets, these are not
						// disabled at creation.
						sideDecorations.Add(decorationItem);
					}
				})
				.Wait(1.5f)
				// サッシのチェック
				.WaitForResult(() =>
				{
					// Polled after a 1.5 second pause, until no sash target is left in Disable.
					return isFinishSideDecorationPart;
				})
				// サッシの貼り付けに関連するアイテムをフェードアウト
				.Add(() =>
				{
					FadeOutSynchronaizedAnimationComponents();
					SynchronaizedAnimationComponents = null;
					// Fades out the sample by zeroing the alpha of both the background and the
					// thumbnail.
					HideDcorationSample();
				})
				.Wait(1.5f)
				.Add(() =>
				{
					// デコが完了したのでフラグを立てる
					isFinishDecoration = true;
				})
				.Run();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 上面のデコレーション
		/// </summary>
		private void DecorateTop(SenderItem decorationItem, Vector2 position)
		{
			// Uses the same nearest-match rule as the short cake: the closest target with the
			// dragged item's identifier that is not yet Enable and lies under 200 units away. For
			// example, a drop 120 units from one matching target and 180 from another picks the
			// first; a target 210 away is never picked.
			float diffX = 0f;
			float diffY = 0f;
			float diffDistance = 0f;
			float smallestDifferenceDistance = float.MaxValue;
			float thresouldDifferenceDistance = 200f;

			ReceiverItem selectedItem = null;

			foreach (var topCreamDecoration in decorations)
			{
				diffX = position.x - topCreamDecoration.position.x;
				diffY = position.y - topCreamDecoration.position.y;

				diffDistance = (float)System.Math.Sqrt(diffX * diffX + diffY * diffY);

				// 識別子が一致しない場合は次のアイテムへ移行
				if (topCreamDecoration.Identifier != decorationItem.Identifier)
					continue;

				// 既にEnable状態のアイテムは検査対象から除外する
				if (topCreamDecoration.state == ReceiverItem.State.Enable)
					continue;

				// Enableに移行できるアイテムの条件
				// 距離が最も近い && 距離が閾値未満 && 識別子が一致
				if (topCreamDecoration.Identifier == decorationItem.Identifier && diffDistance < thresouldDifferenceDistance && diffDistance < smallestDifferenceDistance)
				{
					smallestDifferenceDistance = diffDistance;
					selectedItem = topCreamDecoration;
				}
			}

			if (selectedItem != null)
			{
				selectedItem.SuccessMoveFrom(position);
				ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
			}
		}

		/// <summary>
		/// 2次元コードへのクリーム載せのデコレーション
		/// </summary>
		private void DecorateCreamPattern(FixedSenderItem docorationItem)
		{
			// A tap picks a free target with the tapped item's identifier, with no position test.
			// With several candidates the last one in the list wins; with none, the tap is
			// ignored.
			ReceiverItem selectedItem = null;

			foreach (var decoration in decorations)
			{
				if (decoration.state == ReceiverItem.State.Enable)
					continue;

				if (decoration.Identifier != docorationItem.Identifier)
					continue;

				selectedItem = decoration;
			}

			if (selectedItem == null)
				return;
			
			selectedItem.SuccessFadeIn();
			ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
		}

		/// <summary>
		/// サッシのデコレーション
		/// </summary>
		private void DecorateSash(FixedSenderItem fixedDecorationItem)
		{
			// Whichever side item is swiped, the first sash target is the one marked successful.
			sideDecorations[0].Success();
			ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
		}

		/// <summary>
		/// 2次元コードへのクリーム載せのデコレーションの完了を監視するメソッド
		/// </summary>
		private void CheckEnableCreamPatternDecoration(ReceiverItem sprite)
		{
			// Each pattern target that reports destroys the current tap item and its finger guide,
			// then creates and shows the next one, so only one tap item exists at a time.
			// CreamPattern4 ends the phase, and model.creamPatternItems needs at least four
			// entries.
			switch ((DCRCake11.Items) (sprite.Identifier))
            {
                case DCRCake11.Items.CreamPattern1:
                    creamPatternItems[0].DestroySelfAndFingerNavigation();
                    creamPatternItems.Add(SetupCreamPatternDecoration(model.creamPatternItems[1]));
                    creamPatternItems[1].DisplayFingerNavigation();
                    break;
                case DCRCake11.Items.CreamPattern2:
                    creamPatternItems[1].DestroySelfAndFingerNavigation();
                    creamPatternItems.Add(SetupCreamPatternDecoration(model.creamPatternItems[2]));
                    creamPatternItems[2].DisplayFingerNavigation();
                    break;
                case DCRCake11.Items.CreamPattern3:
                    creamPatternItems[2].DestroySelfAndFingerNavigation();
                    creamPatternItems.Add(SetupCreamPatternDecoration(model.creamPatternItems[3]));
                    creamPatternItems[3].DisplayFingerNavigation();
                    break;
                case DCRCake11.Items.CreamPattern4:
                    creamPatternItems[3].DestroySelfAndFingerNavigation();
                    isFinishCreamPatternDecorationPart = true;
                    break;

            }

		}

		/// <summary>
		/// ホイップクリームの配置のデコレーションの完了を監視するメソッド
		/// </summary>
		private void CheckEnableTopDecorations(ReceiverItem sprite)
		{
			// The sprite argument is ignored; the whole decorations list is rescanned on each
			// report.
			bool isFinish = true;

			foreach (ReceiverItem decoration in decorations)
			{
				if (decoration.state == ReceiverItem.State.Disable)
				{
					isFinish = false;
				}
			}

			if (isFinish)
			{
				isFinishTopDecorationPart = true;
			}
		}

		/// <summary>
		/// サッシのデコレーションの完了を監視するメソッド
		/// </summary>
		private void CheckEnableSideDecorations(ReceiverItem sprite)
		{
			// Uses the same full rescan as CheckEnableTopDecorations, applied to the sash targets.
			bool isFinish = true;

			foreach (ReceiverItem decoration in sideDecorations)
			{
				if (decoration.state == ReceiverItem.State.Disable)
				{
					isFinish = false;
				}
			}

			if (isFinish)
			{
				isFinishSideDecorationPart = true;
			}
		}

		private void ShowDecorationSample()
		{
			background = Container.instance.Instantiate<SampleBackground>();
			thumbnail = Container.instance.Instantiate<SampleThumbnail>();
			// Parenting the thumbnail makes it follow the background's transform;
			// HideDcorationSample later zeroes both.
			thumbnail.transform.SetParent(background.transform);
			SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
		}

		private void HideDcorationSample()
		{
			// Only the alpha is changed; nothing is destroyed here.
			background.alpha = 0f;
			thumbnail.alpha = 0f;
		}

		private FixedSenderItem SetupCreamPatternDecoration(Models.Pavilion01.Decoration.AbstractDecoration.AbstractSenderItem item)
		{
			// デコレーションアイテムの配置
			FixedSenderItem creamPatternItem = Container.instance.Instantiate<FixedSenderItem>();
			// Pattern items start transparent with a centre anchor and respond to a single tap;
			// their finger-up callback goes to DecorateCreamPattern.
			creamPatternItem = SetupSpriteWithModelItem(creamPatternItem, item);
			creamPatternItem.direction = FixedSenderItem.Direction.SingleTap;
			creamPatternItem.anchor = ZennoVik.Assemblies.Core.Rect.Anchor.MiddleCenter;
			creamPatternItem.alpha = 0f;
			creamPatternItem.DidFingerUpDecorationItem = DecorateCreamPattern;

			return creamPatternItem;
		}

		private void ShowSponge()
		{
			var sponge = Instantiate<Sponge>();
			SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
		}

		#endregion
	}
}
