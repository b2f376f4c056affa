using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

using Models.Pavilion02;

using Assemblies.Pavilion02.Common;

namespace Assemblies.Pavilion02.Prepare
{
    /// <summary>
    /// Runs the drop and mix steps. Food.Type is a running counter: it is advanced once per drop
    /// and once per mix stage, and its value indexes the bowl food sprites.
    /// </summary>
    public class ProcessDropAndMix : Rect
    {
        public enum Process
        {
            Drop,
            Mix,

            /// <summary>
            /// Count is the first value after Mix and is reached once mixing is over.
            /// </summary>
            Count
        }

        /// <summary>
        /// Set in Awake; the bowl food panel calls NextProcess through this instance.
        /// </summary>
        private static ProcessDropAndMix _instance = null;
        public static ProcessDropAndMix instance
        {
            get
            {
                return _instance;
            }
        }

        #region currentProcess
        private Process _currentProcess;
        public Process currentProcess
        {
            get
            {
                return _currentProcess;
            }
            set
            {
                if (_currentProcess != value)
                {
                    _currentProcess = value;
                }
            }
        }
        #endregion

        #region currentFoodType
        private Food.Type _currentFoodType = Food.Type.Unknown;
        public Food.Type currentFoodType
        {
            get
            {
                return _currentFoodType;
            }
            set
            {
                if (_currentFoodType != value)
                {
                    _currentFoodType = value;
                }
            }
        }
        #endregion

        #region isDraggingFood
        private bool _isDraggingFood;
        public bool isDraggingFood
        {
            get
            {
                return _isDraggingFood;
            }
            set
            {
                if (_isDraggingFood != value)
                {
                    _isDraggingFood = value;
                }
            }
        }
        #endregion

        #region isDroppingFood
        private bool _idDroppingFood;
        public bool isDroppingFood
        {
            get
            {
                return _idDroppingFood;
            }
            set
            {
                if (_idDroppingFood != value)
                {
                    _idDroppingFood = value;
                }
            }
        }
        #endregion

        private ProcessDropAndMixBowl bowl;
        private ProcessDropAndMixGlassBowlFoodPanel foodPanel;

        public override void Awake() 
        {
            _instance = this;
        }

        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    return true;
                });

            didPerformDelegateList.Add(OnPerform);
        }

        public override IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());

            bowl = Instantiate<ProcessDropAndMixBowl>();
            foodPanel = Instantiate<ProcessDropAndMixGlassBowlFoodPanel>();
        }

        private void OnPerform()
        {
            // The first call advances currentFoodType from Unknown to the first food and activates
            // it.
            NextProcess();
        }

        /// <summary>
        /// Called after each drop and after every third mix. The first switch handles stage
        /// changes, the second advances within a stage.
        /// </summary>
        public void NextProcess()
        {
            bool currentProcessIsDrop = false;

            switch(currentFoodType)
            {
                // Egg is the last food dropped. Its drop switches to Mix, and the flag keeps this
                // call from also advancing the food.
                case Food.Type.Egg:
                    if (currentProcess == Process.Drop)
                    {
                        currentProcessIsDrop = true;

                        foodPanel.MoveOut();
                        ShowSignForMixInBowl();

                        ++currentProcess;
                    }
                    break;

                // Mix_04 is the last mix stage, so finishing it moves the process on to Count and
                // the finish sequence.
                case Food.Type.Mix_04:
                    ++currentProcess;
                    break;
            }

            switch(currentProcess)
            {
                case Process.Drop:
                    ++currentFoodType;

                    foodPanel.ActivateFood();
                    ShowSignForPutInBowl();
                    break;

                case Process.Mix:

                    if (!currentProcessIsDrop)
                    {
                        ++currentFoodType;
                        if (currentFoodType == Food.Type.Mix_01 || currentFoodType == Food.Type.Mix_03)
                        {
                            // Only these mix stages have their own voice clip.
                            ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/" + "drop_to_bowl_{0}".Sprintf(currentFoodType.ToString().ToLower()));
                        }

                        bowl.ShowMixBowlFood();
                    }
                    break;

                default:
                    // Input is closed and the hint hidden before the finish sound, then shaping
                    // starts after a 2.5 second pause.
                    sequence.Init("Mixed")
                        .Add(() =>
                            {
                                bowl.Deactivate();

                                ResourceLoader.instance.StopSE();
                                HideSign();
                            })
                        .PlaySE("Pavilion02/Prepare/SE_40_finish")
                        .PlayVoice("Pavilion02/Prepare/VO_25_cook2")
						.Wait(2.5f)
                        .Add(() =>
                            {
                                Container.instance.StartShapeProcess();
                            })
                        .Run();
                    break;
            }
        }

        /// <summary>
        /// The move and tilt take 1 second each; the food is shown in the bowl and the next step
        /// starts only after both.
        /// </summary>
        public void DropFoodToBowl()
        {
            // The flags are cleared only once the drop has finished, so the drag handlers can
            // ignore input while it runs.
            isDroppingFood = true;
            sequence.InitOrLoad("DropFoodToBowl")
                .AddWithWait(() =>
                    {
                        // The target is the bowl's top edge in root coordinates, so the food lands
                        // on the bowl rather than at its centre.
                        foodPanel.MoveFood(bowl.GetTopCenterPositionFromRoot());
                        return 1f;
                    })
                .AddWithWait(() =>
                    {
                        foodPanel.TiltFood(); 
                        return 1f;
                    })
                .Add(() =>
                    {
                        ResourceLoader.instance.PlaySE("Pavilion02/Prepare/SE_12_meat");
                        ResourceLoader.instance.PlayVoice("Pavilion02/Prepare/" + "drop_to_bowl_{0}".Sprintf(currentFoodType.ToString().ToLower()));

                        bowl.ShowBowlFood();
                        isDroppingFood = false;
                        isDraggingFood = false;

                        NextProcess();
                    })
                .Run();
        }

        public void MixBowlFood()
        {
            bowl.MixBowlFood();
        }

        public void ShowSignForPutInBowl()
        {
            Container.instance.StartFingerSignMove(foodPanel.GetCurrentFoodPosition(), bowl.GetTopCenterPositionFromRoot());
        }

        public void HideSignForPutInBowl()
        {
            Container.instance.StopFingerSignMove();
        }

        public void ShowSignForMixInBowl()
        {
            Container.instance.StartFingerSignCircleMove(bowl.GetMiddleCenterPositionFromRoot());
        }

        public void ShowSign()
        {
            Container.instance.ShowFingerSign();
        }

        public void HideSign()
        {
            Container.instance.HideFingerSign();
        }
    }
    
}
