/*
 * Runs a two-stage cake topping activity. PrepareDecoration shows a sample picture and a sponge.
 * ExecuteDecoration twice lays out draggable toppings with hidden targets, waits until every
 * target is filled, then hides the sample and sets isFinishDecoration. The sponge, the targets and
 * the cream sender all have their scale multiplied by 1.25, and target positions are multiplied by
 * 1.25 as well, so the layout spreads out from the origin. DecorateTop matches drops against these
 * scaled positions, and CheckEnableTopDecorations raises the flag that each stage waits on.
 */
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Assemblies.Core;
using Rect = UnityEngine.Rect;

namespace Assemblies.Pavilion01.Decoration
{
    public class Cake21Controller : AbstractDecorationController
    {
        /// <summary>
        /// Created new by PrepareDecoration and read by both stages of ExecuteDecoration, so
        /// preparation must run first.
        /// </summary>
        public Models.Pavilion01.Decoration.DCRCake21 model;

        public bool isFinishCreamPatternDecorationPart;
        /// <summary>
        /// Set by CheckEnableTopDecorations when no target is disabled; cleared after the first
        /// stage so the second stage's wait does not pass immediately.
        /// </summary>
        public bool isFinishTopDecorationPart;

        public FingerNavigation fingerNavigation;

        /// <summary>
        /// The rect starts at (-600, -800) and is 1200 by 1000, covering x from -600 to 600 and y
        /// from -800 to 200.
        /// </summary>
        Rect decorationHitArea
        {
            get
            {
                return new Rect (-600, -800 , 1200, 1000);
            }
        }


        /// <summary>
        /// Kept so HideDcorationSample can fade both sample objects out after the second stage.
        /// </summary>
        private SampleBackground background;
        private SampleThumbnail thumbnail;

        /// <summary>
        /// Holds only the current stage's targets; each stage assigns a new list.
        /// </summary>
        public List<ReceiverItem> decorations;
        

        /// <summary>
        /// Order matters: the sample and sponge appear and isFinishPrepare is set before the first
        /// guide voice plays.
        /// </summary>
        public override void PrepareDecoration ()
        {
            model = new Models.Pavilion01.Decoration.DCRCake21 ();
            sequence.InitOrLoad ("perpareDecoration", false, -1)
                .Add (() =>
                {
                    ShowDecorationSample();
                })
                .Add (() =>
                {
					ShowSponge();
				})
                .Add (() =>
                {
                    isFinishPrepare = true;
                })
                .Add (() =>
                {
                    ResourceLoader.instance.PlayVoice ("Pavilion01/Decoration/VO_guide_01");
                })
                .Run ();
        }

        public override void ExecuteDecoration ()
        {
            sequence.InitOrLoad ("executeDecoration", false, -1)
                .Add (() =>
                {
                    // A new list per stage, so the fade calls cover only this stage's background
                    // and senders.
                    SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    SenderItemsBackground senItemBg = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(senItemBg);
                    foreach(Models.Pavilion01.Decoration.DCRCake21.Item item in model.topDecorationItems1)
                    {
                        SenderItem i = Container.instance.Instantiate<SenderItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        // A drop calls DecorateTop with the drop position.
                        i.DidDragDecorationItem = DecorateTop;
                        SynchronaizedAnimationComponents.Add(i);
                    }
                    FadeInSynchronaizedAnimationComponents();
                })
                .Add (() =>
                {
                    decorations = new List<ReceiverItem>();
                    foreach(Models.Pavilion01.Decoration.DCRCake21.ItemMap item in model.topDecorationItemMap1)
                    {
                        ReceiverItem i = Container.instance.Instantiate<ReceiverItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        i.DidEnableDecoSprite = CheckEnableTopDecorations;
                        // Targets start disabled so DecorateTop can fill them and the completion
                        // check can count them.
                        i.Disable();
                        // Scale and position both grow by 1.25, so a target at (80, -40) with
                        // scale 1.0 ends up at (100, -50) with scale 1.25.
                        i.scale *= 1.25f;
                        i.position *= 1.25f;
                        decorations.Add(i);
                    }
                })
                .WaitForResult(() => isFinishTopDecorationPart)
                .Add (() =>
                {
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                    // Cleared because the flag is still true from the first stage.
                    isFinishTopDecorationPart = false;
                })
                .Add (() =>
                {
					ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_02");
				})
                .Wait (2f)
                .Add (() =>
                {
                    SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    SenderItemsBackground senItemBg = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(senItemBg);
                    foreach(Models.Pavilion01.Decoration.DCRCake21.Item item in model.topDecorationItems2)
                    {
                        SenderItem i = Container.instance.Instantiate<SenderItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        i.DidDragDecorationItem = DecorateTop;
                        SynchronaizedAnimationComponents.Add(i);
                    }
                    FadeInSynchronaizedAnimationComponents();
                })
                .Add (() =>
                {
                    // Replaces the first stage's targets, so drops now match only the second map.
                    decorations = new List<ReceiverItem>();
                    foreach(Models.Pavilion01.Decoration.DCRCake21.ItemMap item in model.topDecorationItemMap2)
                    {
                        ReceiverItem i = Container.instance.Instantiate<ReceiverItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        i.DidEnableDecoSprite = CheckEnableTopDecorations;
                        i.Disable();
                        i.scale *= 1.25f;
                        i.position *= 1.25f;
                        decorations.Add(i);
                    }
                })
                .WaitForResult(() => isFinishTopDecorationPart)
                .Add (() =>
                {
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
					// The sample is hidden together with the last senders; 1.5 seconds later the
					// decoration is reported finished.
					HideDcorationSample();
                })
                .Wait (1.5f)
                .Add (() =>
                {
                    isFinishDecoration = true;
                })
                .Run ();
        }


        /// <summary>
        /// Picks the nearest disabled target with the same Identifier within 200 units, measured
        /// against the already scaled positions. A drop at (100, -50) onto a matching target at
        /// (100, 100) gives distance 150 and is accepted; a tie at 150 keeps the first target
        /// found.
        /// </summary>
        private void DecorateTop (SenderItem decorationItem, Vector2 position)
		{
            float distance_x = 0f;
            float distance_y = 0f;
            float distance = 0f;
            float shortest_distance = float.MaxValue;
            float thresouldDistance = 200;
			ReceiverItem initialNode = null;

			foreach (ReceiverItem receiverItem in decorations)
            {
                distance_x = position.x - receiverItem.position.x;
                distance_y = position.y - receiverItem.position.y;
                distance = Mathf.Sqrt(distance_x * distance_x + distance_y * distance_y);

                // Non-matching and already enabled targets are skipped, so each target is filled
                // at most once.
                if(receiverItem.Identifier != decorationItem.Identifier)
				    continue;

                if(receiverItem.state == ReceiverItem.State.Enable)
                    continue;
                
                if(receiverItem.Identifier == decorationItem.Identifier && distance < thresouldDistance && distance < shortest_distance)
                {
                    shortest_distance = distance;
                    initialNode = receiverItem;
                }
            }

            // Out of range drops change nothing and play no sound.
            if(initialNode != null)
            {
                initialNode.SuccessMoveFrom(position);
                ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
            }
		}

        // 生クリームを生成する
        private void DecorateCreamPattern (FixedSenderItem docorationItem)
		{

            ReceiverItem initialNode = null;

			// Keeps the last matching disabled target in list order: with matching targets A then
			// B, B is chosen.
			foreach (ReceiverItem receiverItem in decorations)
            {
                if(receiverItem.state == ReceiverItem.State.Enable)
                    continue;
                
                if(receiverItem.Identifier != docorationItem.Identifier)
                    continue;

                initialNode = receiverItem;
            }

            // Returns silently when no matching target is left disabled.
            if(initialNode == null)
            {
				return;
            }
            
            initialNode.SuccessFadeIn();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
		}

        //トッピングの装飾が終わったかどうか確認しています．
        private void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            // Starts true and turns false on any disabled target, so an empty list counts as
            // finished; the flag is never cleared here.
            bool finish = true;
            foreach(ReceiverItem decoration in decorations)
            {
                if(decoration.state == ReceiverItem.State.Disable)
                {
                    finish = false;
                }
            }

            if(finish)
            {
                isFinishTopDecorationPart = true;
            }
        }

        // 見本を表示する
        private void ShowDecorationSample ()
        {
            background = Container.instance.Instantiate<SampleBackground>();

            thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            // Parenting ties the thumbnail's placement to the background.
            thumbnail.transform.SetParent(background.transform);
            SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
        }

        //周りを透明にする
        private void HideDcorationSample ()
        {
            // Only alpha changes; the objects remain in the scene.
            background.alpha = 0f;
            thumbnail.alpha = 0f;
        }

        //生クリームのアニメーションのセットアップ
        private FixedSenderItem SetupCreamPatternDecoration (Models.Pavilion01.Decoration.AbstractDecoration.AbstractSenderItem item)
        {
            //生クリームの絞り出し袋をInstantiateします．
            FixedSenderItem p = Container.instance.Instantiate<FixedSenderItem>();
            //変数pを使って生クリームの絞り出し袋を表示します
            p = SetupSpriteWithModelItem (p, item);
            //タップしたときにTopが生クリームを作るようにします．
            p.direction = FixedSenderItem.Direction.SingleTap;
            //リサイズ
            p.scale *= 1.25f;
            //生クリームの色を透明にしています．(スプライト自体も透明)
            p.alpha = 0f;
            //finger_upのときのActionを登録します．
            p.DidFingerUpDecorationItem = DecorateCreamPattern;
            return p;
        }

        // スポンジを生成する
        private void ShowSponge ()
        {
            Sponge sponge = Instantiate<Sponge>();
            // The 1.25 enlargement is applied before the sponge is set up from model.sponge.
            sponge.scale *= 1.25f;
            SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
        }
    }
}
