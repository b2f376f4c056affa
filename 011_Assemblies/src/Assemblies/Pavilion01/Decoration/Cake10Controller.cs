/*
 * Runs the short cake decoration as two timed sequences. Preparation shows the sample picture and
 * the sponge. Execution then walks through a whipped cream phase, followed by a chocolate, spray
 * and sugar phase. Each phase spawns draggable sender items and disabled receiver targets: drag
 * callbacks switch on matching receivers, and receiver callbacks set the phase flags that the
 * sequence polls with WaitForResult. PrepareDecoration has to run before ExecuteDecoration,
 * because it creates the model, background and thumbnail that execution reads and fades.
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
using Base = ZennoVik.Assemblies.Core.Base;

namespace Assemblies.Pavilion01.Decoration
{
	/// <summary>
	/// 10回目
	/// ショートケーキ
	/// コントローラークラス
	/// </summary>
	public class Cake10Controller : AbstractDecorationController
	{
		#region Public Fields

		/// <summary>
		/// Created anew in PrepareDecoration; every item list and target map used in
		/// ExecuteDecoration is read from it.
		/// </summary>
		public DCRCake10 model;

		/// <summary>
		/// Set by CheckEnableTopDecorations and polled by the first WaitForResult; the code here
		/// only ever sets it to true, so it must start false for that wait to hold.
		/// </summary>
		public bool isFinishTopCreamDecorationPart;
		/// <summary>
		/// Set as soon as a Sugar target reports, which releases the second WaitForResult.
		/// </summary>
		public bool isFinishTopChocolateAndSugarPart;

		#endregion

		#region Private Fields

		/// <summary>
		/// Kept so the last step of ExecuteDecoration can hide the sample by zeroing its alpha.
		/// </summary>
		private SampleBackground background;
		private SampleThumbnail thumbnail;

		#endregion

		#region Public Variables

		/// <summary>
		/// Rebuilt in the second step of ExecuteDecoration; DecorateCream searches it, and
		/// CheckEnableTopDecorations scans it for any target still Disable.
		/// </summary>
		public List<ReceiverItem> topCreamDecorations;

		public List<ReceiverItem> topChocolateAndSugarDecorations;
		/// <summary>
		/// The chain in CheckEnableTopChocolateAndSugarDecorations works by position: entry 0 is
		/// treated as left chocolate, 1 as centre, 2 as right and 3 as sugar, so at least four
		/// items are needed.
		/// </summary>
		public List<SenderItem> topChocolateAndSugarItems;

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
				// A new rect on each call, spanning x from -600 to 600 and y from -800 to 200;
				// only DecorateChocolateAndSugar uses it.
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

			model = new DCRCake10();

			sequence.InitOrLoad("perpareDecoration")
				// デコレーションのお手本表示
				.Add(() =>
				{
					background = Container.instance.Instantiate<SampleBackground>();
					thumbnail = Container.instance.Instantiate<SampleThumbnail>();
					// Parenting the thumbnail makes it follow the background's transform, so the
					// two act as one sample display.
					thumbnail.transform.SetParent(background.transform);
					SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
				})
				// スポンジの表示
				.Add(() =>
				{
					var sponge = Instantiate<Sponge>();
					SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
					// The prepare flag is raised before the voice guide step, so it does not wait
					// on the voice.
					isFinishPrepare = true;
				})
				// 音声ガイドの再生
				.Add(() =>
				{
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_04");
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
				// ホイップクリームの配置
				.Add(() =>
				{
					// デコレーションアイテムのリストアップ
					SynchronaizedAnimationComponents = new List<Base>();
					// A fresh list per phase lets the fade-in and fade-out act on exactly this
					// phase's background and items.
					SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
					SynchronaizedAnimationComponents.Add(senderItemsBackground);
					// デコレーションアイテムの表示
					foreach (var decorationItemModel in model.topCreamDecorationItems)
					{
						SenderItem decorationItem = Container.instance.Instantiate<SenderItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemModel);
						// Every dragged cream item reports to DecorateCream with its drop
						// position.
						decorationItem.DidDragDecorationItem = DecorateCream;
						SynchronaizedAnimationComponents.Add(decorationItem);
					}
					// アニメーションコンポーネントのフェードイン
					FadeInSynchronaizedAnimationComponents();
				})
				// ホイップクリーム載せの負荷台紙の表示
				.Add(() =>
				{
					// デコレーションアイテムリストの初期化
					topCreamDecorations = new List<ReceiverItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemMap in model.topCreamDecorationItemMap)
					{
						var decorationItem = Container.instance.Instantiate<ReceiverItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemMap);
						decorationItem.DidEnableDecoSprite = CheckEnableTopDecorations;
						// Targets start disabled, and CheckEnableTopDecorations counts one as done
						// only once it has left the Disable state.
						decorationItem.Disable();
						topCreamDecorations.Add(decorationItem);
					}
				})
				// ホイップクリーム載せのチェック
				.WaitForResult(() =>
				{
					// Polled until no cream target is left in Disable.
					return isFinishTopCreamDecorationPart;
				})
				// ホイップクリームデコレーション関連のアイテムをフェードアウト
				.Add(() =>
				{
					FadeOutSynchronaizedAnimationComponents();
					// Cleared so the next phase builds its own list instead of fading these
					// components again.
					SynchronaizedAnimationComponents = null;
				})
				.Wait(2f)
				// 上面のチョコレート配置
				// 上面のスプレー配置
				// 上面のシュガー配置
				.Add(() =>
				{
					// デコレーションアイテムのリストアップ
					SynchronaizedAnimationComponents = new List<Base>();
					SenderItemsBackground senderItemsBackground = Container.instance.Instantiate<SenderItemsBackground>();
					SynchronaizedAnimationComponents.Add(senderItemsBackground);
					topChocolateAndSugarItems = new List<SenderItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemModel in model.topChocolateAndSugarItems)
					{
						var decorationItem = Container.instance.Instantiate<SenderItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemModel);
						decorationItem.DidDragDecorationItem = DecorateChocolateAndSugar;
						// Chocolate and sugar items all start inactive and are switched on one at
						// a time by the chain in CheckEnableTopChocolateAndSugarDecorations.
						decorationItem.Inactivate();
						topChocolateAndSugarItems.Add(decorationItem);
						SynchronaizedAnimationComponents.Add(decorationItem);
					}
					// アニメーションコンポーネントのフェードイン
					FadeInSynchronaizedAnimationComponents();
				})
				// 順番にチョコレートとスプレーとシュガーの負荷台紙の表示
				.Add(() =>
				{
					// デコレーションアイテムリストの初期化
					topChocolateAndSugarDecorations = new List<ReceiverItem>();
					// デコレーションアイテムの表示
					foreach (var decorationItemMap in model.topChocolateAndSugarDecorationItemMap)
					{
						var decorationItem = Container.instance.Instantiate<ReceiverItem>();
						decorationItem = SetupSpriteWithModelItem(decorationItem, decorationItemMap);
						decorationItem.DidEnableDecoSprite = CheckEnableTopChocolateAndSugarDecorations;
						decorationItem.Disable();
						topChocolateAndSugarDecorations.Add(decorationItem);
					}
				})
				// チョコレート左の選択可能化
				.Add(() =>
				{
					// Only the left chocolate is offered first; each later item is activated after
					// its predecessor's target reports.
					topChocolateAndSugarItems[0].Activate();
				})
				// チョコレートとスプレーとシュガーのチェック
				.WaitForResult(() =>
				{
					return isFinishTopChocolateAndSugarPart;
				})
				// 上面のチョコレートとスプレーとシュガーに関連するアイテムをフェードアウト
				.Add(() =>
				{
					FadeOutSynchronaizedAnimationComponents();
					SynchronaizedAnimationComponents = null;
					// デコの完了による背景及び見本のフェードアウト
					background.alpha = 0f;
					thumbnail.alpha = 0f;
				})
				.Wait(1.5f)
				.Add(() =>
				{
					// デコが完了したのでフラグを立てる
					isFinishDecoration = true;
				})
				.Wait(2f)
				.Run();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 上面のクリームデコレーション
		/// </summary>
		private void DecorateCream(SenderItem decorationItem, Vector2 position)
		{
			// Picks the nearest target that has the dragged item's identifier, is not yet Enable,
			// and lies under 200 units from the drop point. For example, a drop at (100, 0) with
			// matching targets at (0, 0) and (150, 0) gives distances 100 and 50, so the second
			// target is chosen. A target exactly 200 away never qualifies, because the test is
			// strict. If no target qualifies, the drop does nothing.
			float diffX = 0f;
			float diffY = 0f;
			float diffDistance = 0f;
			float smallestDifferenceDistance = float.MaxValue;
			float thresouldDifferenceDistance = 200f;

			ReceiverItem selectedItem = null;

			foreach (var topCreamDecoration in topCreamDecorations)
			{
				diffX = position.x - topCreamDecoration.position.x;
				diffY = position.y - topCreamDecoration.position.y;

				// Euclidean distance from the drop point to the target's position.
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
		/// 上面のチョコレートとスプレーとシュガーのデコレーション
		/// </summary>
		private void DecorateChocolateAndSugar(SenderItem decorationItem, Vector2 position)
		{
			// Drops outside the work rect are ignored; Rect.Contains includes the min edges and
			// excludes the max ones, so a drop at x = 600 or y = 200 misses.
			if (decorationHitArea.Contains(position))
			{
				ReceiverItem selectedItem = null;

				foreach (var item in topChocolateAndSugarDecorations)
				{
					if (item.state == ReceiverItem.State.Enable)
						continue;

					if (item.Identifier != decorationItem.Identifier)
						continue;

					// There is no distance test and no break here, so among several free targets
					// with the same identifier, the last one in the list wins.
					selectedItem = item;
				}

				if (selectedItem != null)
				{
					selectedItem.SuccessFadeIn();
					ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
				}
			}
		}

		/// <summary>
		/// 上面のクリームデコレーションの完了を監視するメソッド
		/// </summary>
		private void CheckEnableTopDecorations(ReceiverItem sprite)
		{
			// The sprite argument is not read; the whole list is rescanned, so the flag turns true
			// only when no target remains in Disable.
			bool isFinish = true;

			foreach (ReceiverItem decoration in topCreamDecorations)
			{
				if (decoration.state == ReceiverItem.State.Disable)
				{
					isFinish = false;
				}
			}

			if (isFinish)
			{
				isFinishTopCreamDecorationPart = true;
			}
		}

		/// <summary>
		/// 上面のチョコレートとスプレーとシュガーのデコレーションの完了を監視するメソッド
		/// </summary>
		private void CheckEnableTopChocolateAndSugarDecorations(ReceiverItem sprite)
		{
			// Each reported identifier hands control to the next item in order, and identifiers
			// other than these four have no effect. Sugar ends the phase as soon as one of its
			// targets reports.
			switch ((DCRCake10.Items)sprite.Identifier)
			{
				case DCRCake10.Items.ChocolateLeft:
					topChocolateAndSugarItems[0].Inactivate();
					topChocolateAndSugarItems[1].Activate();
					break;
				case DCRCake10.Items.ChocolateCenter:
					topChocolateAndSugarItems[1].Inactivate();
					topChocolateAndSugarItems[2].Activate();
					break;
				case DCRCake10.Items.ChocolateRight:
					topChocolateAndSugarItems[2].Inactivate();
					topChocolateAndSugarItems[3].Activate();
					break;
				case DCRCake10.Items.Sugar:
					topChocolateAndSugarItems[3].Inactivate();
					isFinishTopChocolateAndSugarPart = true;
					break;
			}
		}

		#endregion
	}
}
