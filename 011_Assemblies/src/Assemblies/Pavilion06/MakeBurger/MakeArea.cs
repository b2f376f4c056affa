/*
 * Runs one burger-making round. For most burgers it first plays a voiced tutorial that stacks
 * invisible pieces, waits until the tutorial ends or is skipped, then builds the sample frame,
 * belt, count panel and left panel; for the Special burger it builds only the left panel. DoPut is
 * the single entry point for stacking a piece: it updates shared counters, derives the piece's
 * stacking height and triggers progress feedback. EndMake closes the stack, records best times and
 * shows results. The package methods and PackageComplete drive the wrapping stage and end with
 * Container.instance.AllComplete, with most steps run as named sequences that wait on voice or
 * sound playback.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Component;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik.Tweens;
using static Models.Pavilion06.MakeBurger;
using System.Collections.Generic;
using DAO.Prefs;

namespace Assemblies.Pavilion06.MakeBurger
{
    public class MakeArea : Image, IAssemblySprite
    {
        /// <summary>
        /// Pieces in the current stack, in placement order. DoPut reads its count and its last
        /// entry, and the tutorial's pieces are destroyed and removed from it before real play
        /// starts.
        /// </summary>
        private List<MakeBurgerPut> putList = new List<MakeBurgerPut>();

        /// <summary>
        /// These three counters shift the height computed in DoPut. Each placed piece found in a
        /// matching item group adds one, and nothing lowers them except the reset in the tutorial
        /// cleanup step.
        /// </summary>
        private int doubleMoveCount = 0;
        private int halfMoveCount = 0;
        private int immovableCount = 0;

        public MakeBurgerIcon nowDragging { get; set; }

        MakeSampleFrame sample;

        MakePanelLeft leftPanel;
        MakePanelRight rightPanel;
        MakeButtonCookFin buttonFin;
        MakePackageBack packageBack;
        MakeBurgerShadow burgerShadow;
        MakeBurgerBelt belt;
        MakeBurgerCountPanel countPanel;
        MakeBurgerButtonSkipTutorial buttonSkipTutorial;

        /// <summary>
        /// Polled by the tutorial sequence's WaitForResult. It is set to true either by TutorialPut
        /// after the last tutorial piece or by the skip button.
        /// </summary>
        public bool isFinishTutorial { get { return _isFinishTutorial; } set { _isFinishTutorial = value; } }
        private bool _isFinishTutorial = false;


        /// <summary>
        /// Forwards to the left panel, so it can be read only after leftPanel is created, either in
        /// the tutorial cleanup step or, for Special, directly in Perform.
        /// </summary>
        public int iconNowCorrect { get { return leftPanel.iconNowCorrect; } }

        public MakeArea() : base()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // Both the layout size and the image size are taken from the container.
                size = Container.instance.size;
                imageSize = Container.instance.size;
                return true;
            });
        }


        public override IEnumerator Perform()
        {

            yield return StartCoroutine(base.Perform());

            // The put target is created for every burger, before the branch on Special.
            var area = this.Instantiate<MakeBurgerPutTarget>();
            area.parent = this;

            if (Models.Pavilion06.MakeBurger.instance.selected != Burger.Special)
            {

                // This sequence has three steps: start the tutorial, wait for _isFinishTutorial,
                // then tear down the tutorial and build the play widgets.
                sequence.InitOrLoad("Tutorial").Add(() =>
                {
                    // The skip button is created only when the stored first-shown flag for the
                    // selected burger reads false. The flag is then written as false for that
                    // burger.
                    if (!GameDataPavilion06.GetMakeBurgerTutorialIsFirstShown()[Models.Pavilion06.MakeBurger.instance.selected])
                    {
                        buttonSkipTutorial = this.Instantiate<MakeBurgerButtonSkipTutorial>();
                        buttonSkipTutorial.areaRoot = this;
                    }
                    GameDataPavilion06.PutMakeBurgerTutorialIsFirstShown(false, Models.Pavilion06.MakeBurger.instance.selected);

                    // The description voice path ends with the selected burger's enum name in
                    // lower case. The first tutorial piece is placed only after that voice has
                    // finished.
                    sequence.InitOrLoad("Tutorial_Voice").PlayVoice($"Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_description_{ Models.Pavilion06.MakeBurger.instance.selected.ToString().ToLower() }").Wait(0.5f).WaitForFinishPlayVoice().Add(() =>
                    {
                        TutorialPut(0, 0);
                    }).Run();

                }).WaitForResult(() =>
                {
                    // The third step runs only after this returns true, whether because the
                    // tutorial finished or because the skip button was pressed.
                    return _isFinishTutorial;
                }).Add(() =>
                {
                    // When the skip button was pressed it has already destroyed itself, and
                    // Unity's overloaded null comparison makes this check false, so Destroy is not
                    // called twice.
                    if (buttonSkipTutorial != null) Destroy(buttonSkipTutorial.gameObject);
                    foreach (var item in putList)
                    {
                        Destroy(item.gameObject);
                    }
                    // Clearing the list and zeroing the counters makes the first real piece start
                    // at stacking point 0. It also lets DoPut create the shadow on that piece,
                    // because the list is empty again.
                    putList.Clear();
                    doubleMoveCount = 0;
                    halfMoveCount = 0;
                    immovableCount = 0;
                    // sample, belt and countPanel are created only on this path. GameStart and the
                    // non-Special branch of EndMake use them.
                    sample = this.Instantiate<MakeSampleFrame>();
                    belt = this.Instantiate<MakeBurgerBelt>();
                    countPanel = this.Instantiate<MakeBurgerCountPanel>();
                    leftPanel = this.Instantiate<MakePanelLeft>();
                    leftPanel.parent = this;
                }).Run();
            }
            else
            {
                // Special skips the tutorial entirely, so sample, belt and countPanel stay null
                // for it. EndMake's Special branch does not touch them.
                leftPanel = this.Instantiate<MakePanelLeft>();
                leftPanel.parent = this;
            }
        }

        /// <summary>
        /// Walks BURGER_ITEM_LIST[selected] as a list of process lists. Each call schedules one
        /// step that waits for any voice to finish and then places one item. For example, with
        /// processes [[1001],[1,6]]: (0,0) places 1001 and moves to (1,0); (1,0) places 1 and moves
        /// to (1,1); (1,1) places 6 and moves to (2,0); there processIndex equals the count of 2,
        /// so the done voice plays.
        /// </summary>
        void TutorialPut(int processIndex, int index)
        {
            sequence.InitOrLoad($"Tutorial_{ processIndex }_{ index }").WaitForFinishPlayVoice().Add(() =>
            {
                // After a skip, _isFinishTutorial is already true, so the pending step does
                // nothing and the chain stops without playing the done voice.
                if (!_isFinishTutorial)
                {
                    // Reaching one past the last process ends the tutorial and releases the
                    // WaitForResult in Perform.
                    if (processIndex == Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected].Count)
                    {

                        sequence.InitOrLoad($"Tutorial_End").WaitForFinishPlayVoice().PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_description_done").Wait(0.5f).WaitForFinishPlayVoice().Add(() =>
                        {
                            _isFinishTutorial = true;
                        }).Run();
                    }
                    else
                    {
                        // In tutorial mode DoPut plays the ingredient voice and adds an invisible,
                        // moving piece. The next step's WaitForFinishPlayVoice holds it until that
                        // voice ends.
                        DoPut(Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected][processIndex][index], true);



                        // The last index of a process advances to the first item of the next
                        // process; any other index advances within the same process.
                        if (index == Models.Pavilion06.MakeBurger.BURGER_ITEM_LIST[Models.Pavilion06.MakeBurger.instance.selected][processIndex].Count - 1)
                        {
                            TutorialPut(processIndex + 1, 0);
                        }
                        else
                        {
                            TutorialPut(processIndex, index + 1);
                        }
                    }

                }
            }).Run();
        }

        /// <summary>
        /// Valid only after the tutorial cleanup step, because belt, countPanel and leftPanel are
        /// created there.
        /// </summary>
        public void GameStart()
        {
            Destroy(belt.gameObject);
            countPanel.StartTimer();
            leftPanel.GameStart();
        }


        /// <summary>
        /// Once rightPanel exists, DoPut halves the scale of pieces numbered 1000 and above.
        /// </summary>
        public void CreateRightPanel(List<int> itemNoList)
        {
            rightPanel = this.Instantiate<MakePanelRight>();
            rightPanel.parent = this;
            rightPanel.itemNoList = itemNoList;
        }

        /// <summary>
        /// Adds one piece to the stack. It updates the height counters before computing this
        /// piece's stacking point, so the piece's own group membership already counts toward its
        /// own height.
        /// </summary>
        public void DoPut(int itemNo, bool isTutorial = false)
        {
            if (isTutorial)
            {

                // Item numbers with no case here play no voice.
                switch (itemNo)
                {
                    case 1001:
                    case 1002:
                    case 1003:
                    case 1004:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_bread_01");
                        break;
                    case 1:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_beef");
                        break;
                    case 2:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_teriyaki");
                        break;
                    case 3:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_friedfish");
                        break;
                    case 4:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_chicken");
                        break;
                    case 5:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_bacon");
                        break;
                    case 6:
                    case 7:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_lettuce");
                        break;
                    case 8:
                    case 12:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_cheese");
                        break;
                    case 9:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_onions");
                        break;
                    case 10:
                    case 11:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_pickles");
                        break;
                    case 13:
                    case 14:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_mustard");
                        break;
                    case 15:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_tartarsauce");
                        break;
                    case 16:
                    case 18:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_sauce");
                        break;
                    case 17:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_bigmacsauce");
                        break;
                    case 19:
                        ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/Ingredient/VO_mc_hamburger_ketchup");
                        break;


                }
            }
            // The shadow is created on the first real piece only. Tutorial pieces never create it,
            // and MoveShadow and EndMake need it to exist.
            if (!isTutorial && putList.Count == 0)
            {
                burgerShadow = this.Instantiate<MakeBurgerShadow>();
            }


            if (Models.Pavilion06.MakeBurger.instance.selected != Burger.Special)
            {

                // An item listed in more than one group raises each matching counter.
                if (Models.Pavilion06.MakeBurger.POSITION_IMMOVABLE_ITEMS.Contains(itemNo)) immovableCount++;
                if (Models.Pavilion06.MakeBurger.POSITION_HALF_ITEMS.Contains(itemNo)) halfMoveCount++;
                if (Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS.Contains(itemNo)) doubleMoveCount++;
            }
            else
            {
                // Once the piece count plus the double count reaches 14, every item except 1002 is
                // ignored. For example, 10 pieces with a double count of 4 reject the next
                // non-1002 item.
                if (itemNo != 1002 && putList.Count + doubleMoveCount >= 14)
                {
                    return;
                }

                // Whether a Special item adds a double move depends on its position: items after
                // the second piece use one group, and the second piece uses another.
                if (putList.Count > 1 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL.Contains(itemNo))
                {
                    doubleMoveCount++;
                }
                else if (putList.Count == 1 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL_AT_FIRST.Contains(itemNo))
                {
                    doubleMoveCount++;
                }

                // For 1002, the previously placed piece decides whether to add extra height, so
                // this path reads putList's last entry and needs at least one piece already
                // placed.
                if (itemNo == 1002 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL.Contains(putList[putList.Count - 1].itemNo) && !Models.Pavilion06.MakeBurger.POSITION_BUNS_UPPER_HALF_MOVE_ITEMS_SPECIAL.Contains(putList[putList.Count - 1].itemNo))
                {
                    doubleMoveCount++;

                }
                if (itemNo == 1002 && Models.Pavilion06.MakeBurger.POSITION_DOUBLE_ITEMS_SPECIAL_AT_LAST.Contains(putList[putList.Count - 1].itemNo))
                {
                    doubleMoveCount++;

                }

                // Item 20 placed directly on item 19 adds one more double move.
                if (itemNo == 20 && putList[putList.Count - 1].itemNo == 19)
                {
                    doubleMoveCount++;

                }
            }
            var put = this.Instantiate<MakeBurgerPut>();

            // Height equals pieces already placed, minus immovable pieces, minus half the
            // half-move count, plus the double count. For example, 2 placed pieces with immovable
            // 0, half 1 and double 1 give 2 - 0 - 0.5 + 1 = 2.5.
            put.stackingPoint = putList.Count - immovableCount - (halfMoveCount / 2.0f) + doubleMoveCount;
            put.itemNo = itemNo;

            // In Special, item 1002 is always placed with doMove set.
            if (Models.Pavilion06.MakeBurger.instance.selected == Burger.Special && itemNo == 1002)
            {
                put.doMove = true;
            }


            if (isTutorial)
            {
                // Tutorial pieces are invisible but still move, and the cleanup step destroys
                // them.
                put.alpha = 0;
                put.doMove = true;
            }

            // Items 1001 and 1002 are raised by 40. In Special, when the previous piece is 8 or
            // 14, the piece is lowered by 50 again, for a net offset of -10.
            if (itemNo == 1001 || itemNo == 1002)
            {
                put.position += new Vector2(0, 40);
                if (Models.Pavilion06.MakeBurger.instance.selected == Burger.Special)
                {
                    if (putList[putList.Count - 1].itemNo == 8 || putList[putList.Count - 1].itemNo == 14)
                    {
                        put.position += new Vector2(0, -50);
                    }
                }
            }

            if (rightPanel != null)
            {
                put.position += new Vector2(0, 0);
                if (itemNo >= 1000) put.scale *= 0.5f;
            }




            putList.Add(put);

            // Only real pieces are written to the model's burgerPutList and trigger progress
            // feedback.
            if (!isTutorial)
            {
                Models.Pavilion06.MakeBurger.instance.burgerPutList.Add(itemNo);
                switch (Models.Pavilion06.MakeBurger.instance.selected)
                {
                    case Burger.Special:
                        // The finish button appears once the piece count plus the double count
                        // reaches 4. At 13 it processes itself, which expects the button to have
                        // been created by then.
                        if (putList.Count + doubleMoveCount >= 13)
                        {
                            buttonFin.DoProcess();
                        }
                        else if (buttonFin == null && putList.Count + doubleMoveCount >= 4)
                        {
                            buttonFin = this.Instantiate<MakeButtonCookFin>();
                            buttonFin.parent = this;
                        }
                        break;
                    default:
                        // The praise voices play on the 2nd, 4th, 6th and 8th real piece.
                        switch (putList.Count)
                        {
                            case 2:
                                ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_good01");
                                break;
                            case 4:
                                ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_good02");
                                break;
                            case 6:
                                ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_good03");
                                break;
                            case 8:
                                ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_good04");
                                break;

                        }

                        // Every real non-Special piece advances the left panel.
                        leftPanel.ActivateNext();
                        break;
                }
            }
        }

        /// <summary>
        /// Finishes the stack. Special first adds a final 1002 piece through the full DoPut path,
        /// where 1002 is exempt from the size cap; other burgers stop the timer first, because
        /// StopTimer writes the gameTimeResult read below.
        /// </summary>
        public void EndMake()
        {


            if (Models.Pavilion06.MakeBurger.instance.selected == Burger.Special)
            {
                DoPut(1002);
                leftPanel.Hide();
                rightPanel.Hide();
            }
            else
            {
                countPanel.StopTimer();
                Destroy(sample.gameObject);
            }



            // All pieces and the shadow move to the centre together in the first step. The
            // particle effect for non-Special burgers waits for the finish voice to end.
            sequence.InitOrLoad("End").Add(() =>
            {



                foreach (var item in putList)
                {
                    item.MoveToCenter();

                }
                burgerShadow.MoveToCenter();

                if (Models.Pavilion06.MakeBurger.instance.selected == Burger.Special)
                {
                    this.Instantiate<ParticleKirakira>();
                    ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_end");
                    SpecialBurgerComplete();
                }
                else
                {
                    ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_cook_finish");
                    Destroy(countPanel.gameObject);
                    // The time counts as a best only when a real stored time exists and the new
                    // time is lower. For example, stored 30 and new 25 flag a best and store 25;
                    // stored 30 and new 35 store nothing; stored 999 stores the new time without
                    // the flag.
                    if (GameDataPavilion06.GetMakeBurgerBestTimes()[Models.Pavilion06.MakeBurger.instance.selected] != 999 && Models.Pavilion06.MakeBurger.instance.gameTimeResult < GameDataPavilion06.GetMakeBurgerBestTimes()[Models.Pavilion06.MakeBurger.instance.selected])
                    {
                        var result = this.Instantiate<MakeBurgerResultPanel>();
                        result.isBestScore = true;
                        result.areaRoot = this;
                        GameDataPavilion06.PutMakeBurgerBestTime(Models.Pavilion06.MakeBurger.instance.gameTimeResult, Models.Pavilion06.MakeBurger.instance.selected);
                    }
                    else
                    {
                        var result = this.Instantiate<MakeBurgerResultPanel>();
                        result.areaRoot = this;
                        if (GameDataPavilion06.GetMakeBurgerBestTimes()[Models.Pavilion06.MakeBurger.instance.selected] == 999)
                        {
                            GameDataPavilion06.PutMakeBurgerBestTime(Models.Pavilion06.MakeBurger.instance.gameTimeResult, Models.Pavilion06.MakeBurger.instance.selected);
                        }
                    }
                }

            }).WaitForFinishPlayVoice().Add(() =>
                  {
                      if (Models.Pavilion06.MakeBurger.instance.selected != Burger.Special)
                      {
                          this.Instantiate<ParticleKirakira>();
                      }
                  }).Run();
        }


        /// <summary>
        /// Waits for any voice to end and then one more second. It plays the box or wrap voice
        /// depending on PACKAGE_BOX_TYPE_BURGERS, then loads the package sprites and creates the
        /// front and back pieces.
        /// </summary>
        public void ProcessPackageStart()
        {
            sequence.InitOrLoad("Package").WaitForFinishPlayVoice().Wait(1).Add(() =>
            {
                if (Models.Pavilion06.MakeBurger.PACKAGE_BOX_TYPE_BURGERS.Contains(Models.Pavilion06.MakeBurger.instance.selected))
                {
                    ResourceLoader.instance.PlayVoice($"Pavilion06/MakeBurger/VO_mc_hamburger_box_close");
                }
                else
                {
                    ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_wrap_start");
                }
            }).Add(() =>
            {
                if (Models.Pavilion06.MakeBurger.instance.selected == Burger.Special)
                {
                    ResourceLoader.instance.PrepareSpriteSheet("Pavilion06/MakeBurger/PackageSpecial");
                }
                else
                {
                    // The burger's numeric value is padded to two digits, so enum value 3 loads
                    // Package03.
                    ResourceLoader.instance.PrepareSpriteSheet($"Pavilion06/MakeBurger/Package{(int)Models.Pavilion06.MakeBurger.instance.selected:D2}");
                }

                var front = this.Instantiate<MakePackageFront>();
                front.parent = this;
                packageBack = this.Instantiate<MakePackageBack>();

                // Needs the shadow created by the first real DoPut.
                burgerShadow.AdjustPosition();


            }).Run();
        }

        /// <summary>
        /// Valid only after the ProcessPackageStart step has created packageBack.
        /// </summary>
        public void PackageNext()
        {
            packageBack.Next();

        }

        /// <summary>
        /// Shows the finish image, waits 3 seconds and for any voice to end, then reports
        /// completion to the container.
        /// </summary>
        public void SpecialBurgerComplete()
        {
            sequence.InitOrLoad("Complete").Add(() =>
             {

                 this.Instantiate<MakeBurgerFin>();
             }).Wait(3).WaitForFinishPlayVoice().Add(() =>
             {
                 Container.instance.AllComplete();
             }).Run();

        }

        /// <summary>
        /// Shifts the shadow by the given offset over 0.25 seconds with linear easing; the shadow
        /// must already exist.
        /// </summary>
        public void MoveShadow(Vector2 moveValue)
        {
            burgerShadow.MoveBy(moveValue, 0.25f, EaseType.linear, LoopType.none);
        }

        /// <summary>
        /// Removes the stacked pieces and runs the wrap-finish sound with the BGM muted. It
        /// restores the volume before the closing voice and then reports completion.
        /// </summary>
        public void PackageComplete()
        {
            ResourceLoader.instance.PrepareRawImage("Pavilion06/Common/bg_fin");

            foreach (var item in putList)
            {
                Destroy(item.gameObject);
            }
            sequence.InitOrLoad("Complete").Wait(1).WaitForFinishPlaySE().Add(() =>
            {
                // Muting happens only after any sound effect already playing has finished.
                ResourceLoader.instance.GetAudioSource("BGM").volume = 0;
            }).PlaySE("Pavilion06/MakeBurger/SE_wrap_finish").Add(() =>
              {
                  this.Instantiate<MakeBurgerFin>();

              }).Wait(1).WaitForFinishPlaySE().Add(() =>
              {
                  // The BGM returns to full volume once the wrap-finish sound has ended.
                  ResourceLoader.instance.GetAudioSource("BGM").volume = 1;
              }).PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_wrap_good").Wait(1).WaitForFinishPlayVoice().Wait(3).Add(() =>
              {
                  Container.instance.AllComplete();

              }).Run();
        }
    }
}
