/*
 * The scene controller for the recycle sorting game. Awake publishes this instance as a static,
 * Prepare registers assets and an Escape handler, and Perform builds the scene, plays the intro
 * and starts spawning items. Items spawned before the game starts cannot be touched. The start
 * button calls GameStart, which creates four bins, opens the shutter and, after the intro voices,
 * enables every listed item and starts the star panel's timer. Bins and the background report
 * drops through DoCorrect and DoNotCorrect, which score the current nowDraggingItem. GameEnd saves
 * the score, locks the items, plays the result sequence and switches to the map container.
 */
using System.Collections.Generic;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Recycle
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Decides whether newly spawned items accept input. It is true from the last step of the
        /// GameStart sequence until GameEnd.
        /// </summary>
        private bool gameFlag = false;
        private List<Box> boxList = new List<Box>();
        /// <summary>
        /// Every spawned item not yet passed to RemoveItem. GameStart and GameEnd walk this list to
        /// switch input on or off.
        /// </summary>
        private List<ItemParent> itemList = new List<ItemParent>();
        /// <summary>
        /// DoCorrect and DoNotCorrect use this without a null check, so callers test it first, as
        /// Box and Background do.
        /// </summary>
        private ItemParent _nowDraggingItem;
        public ItemParent nowDraggingItem
        {
            get
            {
                return _nowDraggingItem;
            }
            set
            {
                _nowDraggingItem = value;
            }
        }
        /// <summary>
        /// Assigned in Awake, so each new Container replaces the previous instance.
        /// </summary>
        private static Container _instance = null;
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        private Shutter shutter;
        private StarPanel starPanel;
        private PointPanel pointPanel;
        private SSAnimTutorial ssAnimTutorial;


        public override void Awake()
        {
            _instance = this;
        }
        public override void Prepare()
        {
            AddPrepareSpriteSheet("Pavilion05/Recycle/Parts01");
            AddPrepareSpriteSheet("Pavilion05/Recycle/Parts02");
            AddPrepareSpriteSheet("Pavilion05/Common/Can");
            AddPrepareRawImage("Pavilion05/Common/anim_mask");
            AddPrepareRawImage("Common/blank");
            AddPrepareRawImage("Pavilion05/Recycle/recycle_bg");
            AddPrepareRawImage("Pavilion05/Recycle/scenechange_shutter");

            AddPrepareAudioItem("Pavilion05/Recycle/SE_recycle_ok");
            AddPrepareAudioItem("Pavilion05/Recycle/SE_recycle_ng");
            AddPrepareAnime("Pavilion05/recycle_guide");

            base.Prepare();
            onPrepareDelegateList.Add(
                () =>
                {
                    // Releasing Escape asks for confirmation before going back to the title.
                    Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, UnityEngine.KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
                    return true;
                }
                );
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.StartCoroutine(base.Perform());

            Instantiate<AnimMask>();

            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Recycle:Start");

            // The model is reset on every run of Perform, before any points are scored.
            Models.Pavilion05.Recycle.instance.Reset();

            ResourceLoader.instance.PlayBGM("Pavilion05/Common/BGM_PelveZa_mainbgm", false, 0f);
            Instantiate<Background>();

            shutter = Instantiate<Shutter>();
            shutter.mode = Shutter.Mode.Open;

            starPanel = Instantiate<StarPanel>();

            Instantiate<Conveyor>();
            Instantiate<BeltCover>();

            // The start button appears about 11 seconds after this point: a 1 s wait, the first
            // intro voice, then a 10 s wait.
            sequence.InitOrLoad("Init", false, -1)
                .Wait(1f)
                .PlayVoice("Pavilion05/Recycle/VO_recycle_start_01")
                .Wait(10f)
                .Add(
                    () =>
                    {
                        Instantiate<ButtonStart>();
                    }
                )
                .Run();

            // Creates items after a one-second wait. Items made before gameFlag is set cannot be
            // touched until GameStart switches them on.
            sequence.InitOrLoad("Spawner", true, -1)
                .Wait(1f)
                .Add(
                    () =>
                    {
                        ItemParent item = Instantiate<ItemParent>();
                        if (gameFlag == false)
                            item.eventReceivable = false;
                        itemList.Add(item);
                    }
                )
                .Run();

            pointPanel = Instantiate<PointPanel>();

            ssAnimTutorial = Instantiate<SSAnimTutorial>();
        }
        public void GameStart()
        {
            // GameStart relies on Perform having finished, because it uses the tutorial, shutter
            // and star panel created there.
            UnityEngine.Object.Destroy(ssAnimTutorial.gameObject);

            Box boxPink = Instantiate<Box>();
            // Each type is set straight after Instantiate, before the bin's prepare step reads it.
            boxPink.type = Models.Pavilion05.Recycle.ItemType.Can;
            boxList.Add(boxPink);
            Box boxGreen = Instantiate<Box>();
            boxGreen.type = Models.Pavilion05.Recycle.ItemType.PET;
            boxList.Add(boxGreen);
            Box boxBlue = Instantiate<Box>();
            boxBlue.type = Models.Pavilion05.Recycle.ItemType.Glass;
            boxList.Add(boxBlue);
            Box boxYellow = Instantiate<Box>();
            boxYellow.type = Models.Pavilion05.Recycle.ItemType.Other;
            boxList.Add(boxYellow);

            shutter.Open();

            LabelStartOverlay labelStart = Instantiate<LabelStartOverlay>();

            // After the start voice, the label animates, a second voice plays, and 3 s later the
            // items unlock and the timer starts.
            sequence.InitOrLoad("GameStart", false, -1)
                .PlayVoice("Pavilion05/Recycle/VO_recycle_start_02")
                .Wait(1f)
                .WaitForFinishPlayVoice()
                .Wait(1f)
                .Add(
                    () =>
                    {
                        labelStart.DoAction();
                    }
                )
                .PlayVoice("Pavilion05/Recycle/VO_recycle_start_03")
                .Wait(3f)
                .Add(
                    () =>
                    {
                        gameFlag = true;

                        // This switches on every item spawned while gameFlag was false.
                        for (int i = 0; i < itemList.Count; i++)
                            itemList[i].eventReceivable = true;

                        starPanel.DoTimer();
                    }
                )
                .Run();
        }

        public void DoCorrect()
        {
            // A correct drop of an Other item scores 10 and any other type scores 30; a wrong drop
            // scores -10. For example, two correct cans and one wrong drop give 30 + 30 - 10 = 50.
            if (_nowDraggingItem.type == Models.Pavilion05.Recycle.ItemType.Other)
                pointPanel.AddPoint(10);
            else
                pointPanel.AddPoint(30);

            _nowDraggingItem.DoCorrect();
        }
        public void DoNotCorrect()
        {
            pointPanel.AddPoint(-10);
            _nowDraggingItem.DoNotCorrect();
        }

        /// <summary>
        /// Removing an item here keeps the loops in GameStart and GameEnd from touching it.
        /// </summary>
        public void RemoveItem(ItemParent item)
        {
            itemList.Remove(item);
        }
        public void GameEnd()
        {
            // The score is copied to the model before the items are locked, so the result screens
            // read the final value.
            Models.Pavilion05.Recycle.instance.gamePoint = pointPanel.currentPoint;

            gameFlag = false;
            for (int i = 0; i < itemList.Count; i++)
                itemList[i].eventReceivable = false;

            // An item still being dragged when the game ends is destroyed.
            if (_nowDraggingItem != null)
                Destroy(_nowDraggingItem.gameObject);

            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Mission:UseStamina");
            DAO.Prefs.GameDataPavilion05.UseStamina();
            GoogleAnalyticsManager.instance.LogEvent(GoogleAnalyticsManager.EventAction.View, "Pavilion:05:Recycle:Finish");

            sequence.InitOrLoad("Finish", false, -1)
                .Add(
                    () =>
                    {
                        Shutter s = Instantiate<Shutter>();
                        s.mode = Shutter.Mode.Close;
                    }
                )
                .Wait(1.5f)
                .PlayVoice("Pavilion05/Recycle/VO_recycle_end")
                .Wait(2f)
                .PlayVoice("Pavilion05/Recycle/VO_recycle_game_result_start")
                .Wait(1f)
                .WaitForFinishPlayVoice()
                .Add(
                    () =>
                    {
                        Instantiate<ResultBase>();
                    }
                )
                .Wait(1f)
                .Add(
                    () =>
                    {
                        ResourceLoader.instance.StopBGM();
                    }
                )
                .PlaySE("Pavilion05/Common/SE_finish")
                .Add(
                    () =>
                    {
                        Instantiate<ParticleStarYellow>();
                        // A new record needs a positive score strictly above the saved maximum; a
                        // tie goes to the rank voices. Ranks 3 and 2 share one voice, rank 1 plays
                        // the "bad" voice, and any other rank plays nothing.
                        if ((Models.Pavilion05.Recycle.instance.gamePoint > 0) && (Models.Pavilion05.Recycle.instance.gamePoint > DAO.Prefs.GameDataPavilion05.GetRecycleMaxPoint()))
                        {
                            // ハイスコア
                            ResourceLoader.instance.PlayVoice("Pavilion05/Recycle/VO_recycle_game_result_newrecord");
                            DAO.Prefs.GameDataPavilion05.PutRecycleMaxPoint(Models.Pavilion05.Recycle.instance.gamePoint);
                        }
                        else
                        {
                            switch (Models.Pavilion05.Recycle.instance.JudgeGameRank())
                            {
                                case 3:
                                    ResourceLoader.instance.PlayVoice("Pavilion05/Recycle/VO_recycle_game_result");
                                    break;
                                case 2:
                                    ResourceLoader.instance.PlayVoice("Pavilion05/Recycle/VO_recycle_game_result");
                                    break;
                                case 1:
                                    ResourceLoader.instance.PlayVoice("Pavilion05/Recycle/VO_recycle_game_result_bad");
                                    break;
                            }
                        }
                    }
                )
                .Wait(1.5f)
                .Add(
                    () =>
                    {
                        Instantiate<ResultBar>();
                    }
                )
                .Wait(3.5f)
                .Add(
                    () =>
                    {
                        // The camera is reset and the mission is recorded as cleared before
                        // control moves to the map container.
                        ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.position = UnityEngine.Vector3.zero;
                        ZennoVik.Assemblies.Core.Root.currentRoot.camera2D.transform.localPosition = UnityEngine.Vector3.zero;
                        DAO.Prefs.GameDataPavilion05.PutClearedMission(Models.Pavilion05.Map.MissionNo.Recycle);
                        Models.Pavilion05.Map.instance.nowClearedMissonNo = Models.Pavilion05.Map.MissionNo.Recycle;
                        Root.instance.ToggleContainer<Assemblies.Pavilion05.Map.Container, Container>();
                    }
                )
                .Run();
        }
    }
}
