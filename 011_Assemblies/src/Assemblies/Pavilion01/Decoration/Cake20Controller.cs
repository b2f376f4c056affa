/*
 * Runs a three-stage cake decorating activity. PrepareDecoration shows a sample picture and a
 * sponge. ExecuteDecoration then twice lays out draggable toppings with hidden matching targets,
 * and finishes with a sash stage on the side. In each stage, sender items go into
 * SynchronaizedAnimationComponents and fade in together, and a list of ReceiverItem targets is
 * built; drop callbacks fill targets, and a check callback raises the finish flag that the
 * sequence waits on before fading the senders out. The sequence steps and these callbacks share
 * the target lists and flags, and every stage reads model, so PrepareDecoration must run before
 * ExecuteDecoration.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Assemblies.Core;
using Rect = UnityEngine.Rect;

namespace Assemblies.Pavilion01.Decoration
{
    /// <summary>
    /// PrepareDecoration ends by setting isFinishPrepare, and ExecuteDecoration ends by setting
    /// isFinishDecoration, each when its sequence reaches its last step.
    /// </summary>
    public class Cake20Controller : AbstractDecorationController
    {
        /// <summary>
        /// Created new by PrepareDecoration; every stage of ExecuteDecoration reads its item lists,
        /// so it is null until preparation has run.
        /// </summary>
        public Models.Pavilion01.Decoration.DCRCake20 model;

        public bool isFinishCreamPatternDecorationPart;
        /// <summary>
        /// Raised by CheckEnableTopDecorations once no top target is still disabled; the sequence
        /// waits on it and clears it after the first top stage so the second stage waits again.
        /// </summary>
        public bool isFinishTopDecorationPart;
        /// <summary>
        /// Raised by CheckEnableSideDecorations once no sash target is disabled; the final fade-out
        /// waits on it.
        /// </summary>
        public bool isFinishSideDecorationPart;

        public FingerNavigation fingerNavigation;

        /// <summary>
        /// The rect starts at (-600, -800) with width 1200 and height 1000, so it spans x from -600
        /// to 600 and y from -800 to 200.
        /// </summary>
        Rect decorationHitArea
        {
            get
            {
                return new Rect (-600, -800 , 1200, 1000);
            }
        }


        /// <summary>
        /// Kept in fields so HideDcorationSample can make the sample background and thumbnail
        /// transparent at the end.
        /// </summary>
        private SampleBackground background;
        private SampleThumbnail thumbnail;
        /// <summary>
        /// Reassigned for every side item, so after the loop it refers to the last sash sender
        /// created.
        /// </summary>
        FixedSenderItem sideDeco;

        /// <summary>
        /// Targets of the current top stage; a new list replaces it at each stage, so DecorateTop
        /// and CheckEnableTopDecorations only see the stage in progress.
        /// </summary>
        public List<ReceiverItem> decorations;
        public List<ReceiverItem> sideDecorations;
        

        /// <summary>
        /// Shows the sample first, then the sponge, marks preparation finished, and only after that
        /// plays the first guide voice.
        /// </summary>
        public override void PrepareDecoration ()
        {
            model = new Models.Pavilion01.Decoration.DCRCake20 ();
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

        /// <summary>
        /// Each stage builds senders and fades them in, builds targets, waits for a finish flag,
        /// then fades the senders out; guide voices followed by two-second pauses separate the
        /// stages.
        /// </summary>
        public override void ExecuteDecoration ()
        {

            sequence.InitOrLoad ("executeDecoration", false, -1)
                .Add (() =>
                {
                    // A new list per stage, so the fade calls act only on this stage's background
                    // and senders.
                    SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    SenderItemsBackground senItemBg = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(senItemBg);
                    foreach(Models.Pavilion01.Decoration.DCRCake20.Item item in model.topDecorationItems1)
                    {
                        SenderItem i = Container.instance.Instantiate<SenderItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        // Dropping a sender calls DecorateTop with the drop position.
                        i.DidDragDecorationItem = DecorateTop;
                        SynchronaizedAnimationComponents.Add(i);
                    }
                    FadeInSynchronaizedAnimationComponents();
                })
                .Add (() =>
                {
                    decorations = new List<ReceiverItem>();
                    foreach(Models.Pavilion01.Decoration.DCRCake20.ItemMap item in model.topDecorationItemMap1)
                    {
                    ReceiverItem i = Container.instance.Instantiate<ReceiverItem>();
                    i = SetupSpriteWithModelItem(i, item);
                    // Each target reports when it becomes enabled, which runs the completion
                    // check.
                    i.DidEnableDecoSprite = CheckEnableTopDecorations;
                    // Targets start disabled; DecorateTop only fills disabled ones, and the stage
                    // ends once none remain disabled.
                    i.Disable();
                    // The target whose Index is 99 is enlarged by 10%, so a scale of 1.0 becomes
                    // 1.1.
                    if(i.Index == 99)
                        i.scale *= 1.1f;

                    decorations.Add(i);
                    }
                })
                .WaitForResult(() => isFinishTopDecorationPart)
                .Add (() =>
                {
                    FadeOutSynchronaizedAnimationComponents();
                    // Dropped after the fade-out is started; the next stage builds its own list.
                    SynchronaizedAnimationComponents = null;
                    // The flag is still true from the first stage and would let the second
                    // WaitForResult pass at once if not cleared here.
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
                    foreach(Models.Pavilion01.Decoration.DCRCake20.Item item in model.topDecorationItems2)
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
                    foreach(Models.Pavilion01.Decoration.DCRCake20.ItemMap item in model.topDecorationItemMap2)
                    {
                        ReceiverItem i = Container.instance.Instantiate<ReceiverItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        i.DidEnableDecoSprite = CheckEnableTopDecorations;
                        i.Disable();
                        decorations.Add(i);
                    }
                })
                .WaitForResult(() => isFinishTopDecorationPart)
                .Add (() =>
                {
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                })
                .Add (() =>
                {
                    ResourceLoader.instance.PlayVoice("Pavilion01/Decoration/VO_guide_03");
                })
                .Wait (2f)
                .Add (() =>
                {
                    SynchronaizedAnimationComponents = new List<ZennoVik.Assemblies.Core.Base>();
                    SenderItemsBackground senItemBg = Container.instance.Instantiate<SenderItemsBackground>();
                    SynchronaizedAnimationComponents.Add(senItemBg);
                    foreach(Models.Pavilion01.Decoration.DCRCake20.Item item in model.sideDecorationItems)
                    {
                        // Sash senders react to a right-to-left drag past the threshold of 50 and
                        // then call DecorateSash.
                        sideDeco = Container.instance.Instantiate<FixedSenderItem>();
                        sideDeco = SetupSpriteWithModelItem(sideDeco, item);
                        sideDeco.direction = FixedSenderItem.Direction.RightToLeft;
                        sideDeco.thresouldDragDistance = 50;
                        sideDeco.DidDragFixedDecorationItem = DecorateSash;
                        SynchronaizedAnimationComponents.Add(sideDeco);
                    }
                    FadeInSynchronaizedAnimationComponents();
                })
                .Add (() =>
                {
                    sideDecorations = new List<ReceiverItem>();
                    foreach(Models.Pavilion01.Decoration.DCRCake20.ItemMap item in model.sideDecorationItemMap)
                    {
                        ReceiverItem i = Container.instance.Instantiate<ReceiverItem>();
                        i = SetupSpriteWithModelItem(i, item);
                        // Side targets report to CheckEnableSideDecorations instead of the top
                        // check.
                        i.DidEnableDecoSprite = CheckEnableSideDecorations;
                        sideDecorations.Add(i);
                    }
                })
                .Wait (1.5f)
                .WaitForResult(() => isFinishSideDecorationPart)
                .Add (() =>
                {
                    FadeOutSynchronaizedAnimationComponents();
                    SynchronaizedAnimationComponents = null;
                    // The sample is hidden together with the last senders, then 1.5 seconds pass
                    // before the decoration is reported finished.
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
        /// Looks for the nearest still-disabled target that has the dropped sender's Identifier and
        /// lies within 200 units of the drop point. For example, a drop at (100, 50) against a
        /// matching target at (100, 200) gives distance 150 and is accepted; a second matching
        /// target also at 150 would not replace it, because only a strictly shorter distance wins.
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

                // Targets for another topping and targets already enabled are skipped, so each
                // target can be filled only once.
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

            // If no target is in range, the drop is ignored and no sound plays.
            if(initialNode != null)
            {
                // The matched target animates into place from the drop position.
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

            // Returns without sound when every matching target is already enabled.
            if(initialNode == null)
            {
				return;
            }
            
            initialNode.SuccessFadeIn();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_whipcream_topping");
		}

        //リボンを装飾する
        private void DecorateSash (FixedSenderItem fixedDecorationItem)
		{
            // Completes the first entry of sideDecorations, whichever sash sender fired.
            sideDecorations[0].Success();
            ResourceLoader.instance.PlaySE("Pavilion01/Decoration/SE_sash_topping");
        }

        //トッピングの装飾が終わったかどうか確認しています．
        private void CheckEnableTopDecorations(ReceiverItem sprite)
        {
            // Starts true and turns false on any disabled target, so an empty list counts as
            // finished; the flag is only ever set here, never cleared.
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

        //リボンの装飾が終わったかどうか確認しています．
        private void CheckEnableSideDecorations(ReceiverItem sprite)
        {
            // Same rule as the top check, applied to sideDecorations and its own flag.
            bool finish = true;
            foreach(ReceiverItem decoration in sideDecorations)
            {
                if(decoration.state == ReceiverItem.State.Disable)
                {
                    finish = false;
                }
            }

            if(finish)
            {
                isFinishSideDecorationPart = true;
            }
        }

        // 見本を表示する
        private void ShowDecorationSample ()
        {
            background = Container.instance.Instantiate<SampleBackground>();

            thumbnail = Container.instance.Instantiate<SampleThumbnail>();
            // Parenting the thumbnail to the background keeps it placed relative to the
            // background.
            thumbnail.transform.SetParent(background.transform);
            SetupSpriteWithModelItem<SampleThumbnail>(thumbnail, model.sampleThumbnail);
        }

        //周りを透明にする
        private void HideDcorationSample ()
        {
            // Only transparency changes; both objects stay in the scene.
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
            //生クリームの色を透明にしています．(スプライト自体も透明)
            p.alpha = 0f;
            //finger_upのときのActionを登録します．
            p.DidFingerUpDecorationItem = DecorateCreamPattern;
            return p;
        }

        // スポンジを生成する
        private void ShowSponge ()
        {
            // Set up from model.sponge, so model must already exist when the preparation sequence
            // reaches this step.
            Sponge sponge = Instantiate<Sponge>();
            SetupSpriteWithModelItem<Sponge>(sponge, model.sponge);
        }
    }
}
