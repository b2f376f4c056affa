/*
 * Drives the topping stage of the hamburg scene. It queues the stage's audio, images and sprite
 * sheets, creates and caches the scene parts, and then steps through a fixed series of stages held
 * in currentProccess. Each call to ShowNextProcess moves the stage on by one and runs timed
 * sequences: the hamburg is shown, three vegetables are prompted for, then one extra topping, then
 * a sauce, and finally the finishing effects play. Other parts reach this object through the
 * static instance to read the stage and the dragged ingredient type, and FoodHamburg calls
 * ShowNextProcess when a matching drop lands. draggingIngredientType is shared state: Food reads
 * it to pick what to serve, and the serve steps here reset it to Unknown.
 */
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion02.Topping
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// The stages in the order ShowNextProcess visits them. ShowNextProcess adds one to the
        /// value, so the member order is the flow order. Unknown is -1, so the first call lands on
        /// ServeHamburg (0), and ServeVegetable_01 to ServeVegetable_03 sit at 1 to 3. Count, and
        /// any value past it, matches no case in ShowNextProcess, so further calls only change the
        /// number.
        /// </summary>
        public enum Process
        {
            Unknown = -1,

            ServeHamburg,
            ServeVegetable_01,
            ServeVegetable_02,
            ServeVegetable_03,
            ServeMore,
            ServeSauce,

            Count
        }

        /// <summary>
        /// Folder prefix for this stage's own resources. The shared background and two sprite
        /// sheets come from Pavilion02/Common instead.
        /// </summary>
        public const string RESOURCE_PREFIX = "Pavilion02/Topping/";

        /// <summary>
        /// Starts at Unknown so that the first ShowNextProcess call lands on ServeHamburg.
        /// </summary>
        private Process _currentProccess = Process.Unknown;
        /// <summary>
        /// Set to true by FoodHamburg.OnPointerUp when the extra topping matches the hamburg type.
        /// </summary>
        private bool _isPlayedVoiceOfServedIngredient = false;
        /// <summary>
        /// The ingredient type being dragged. Food.ServeVegetable and FoodHamburg.OnPointerUp read
        /// it to match a drop, and the serve steps in this class reset it to Unknown.
        /// </summary>
        private Ingredient.Type _draggingIngredientType = Ingredient.Type.Unknown;
        /// <summary>
        /// Set to true by FoodHamburg.OnPointerUp when the sauce matches the hamburg type.
        /// </summary>
        private bool _isDroppingSauce = false;

        // Cached assemblies
        private EffectiveLine effectiveLine;
        private Plate plate;
        private Food food;
        private Sample sample;
        private IngredientPanel ingredientPanel;
        private ParticleTwinkleWhite particleTwinkleWhite;
        private ParticleTwinkleYellow particleTwinkleYellow;
        private Common.OrderSheet orderSheet;
        private ButtonNext buttonNext;
        private Common.ButtonPause buttonPause;

        /// <summary>
        /// These setters assign only when the value changes, which for plain fields has the same
        /// effect as always assigning.
        /// </summary>
        public Process currentProccess
        {
            set
            {
                if (_currentProccess != value)
                {
                    _currentProccess = value;
                }
            }
            get
            {
                return _currentProccess;
            }
        }

        public bool isPlayedVoiceOfServedIngredient
        {
            set
            {
                if (_isPlayedVoiceOfServedIngredient != value)
                {
                    _isPlayedVoiceOfServedIngredient = value;
                }
            }
            get
            {
                return _isPlayedVoiceOfServedIngredient;
            }
        }

        public Ingredient.Type draggingIngredientType
        {
            set
            {
                if (_draggingIngredientType != value)
                {
                    _draggingIngredientType = value;
                }
            }
            get
            {
                return _draggingIngredientType;
            }
        }

        public bool isDroppingSauce
        {
            set
            {
                if (_isDroppingSauce != value)
                {
                    _isDroppingSauce = value;
                }
            }
            get
            {
                return _isDroppingSauce;
            }
        }

        #region singleton

        private static Container _instance = null;

        /// <summary>
        /// Holds the last Container that ran Awake. Food and FoodHamburg read the stage and drag
        /// state through it, so it is null until Awake has run.
        /// </summary>
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }

        public override void Awake()
        {
            _instance = this;
        }

        #endregion

        #region initialize

        /// <summary>
        /// Queues the assets by path. The stage prefix is added to this stage's own names, while
        /// the background and two sprite sheets use full Pavilion02/Common paths.
        /// </summary>
        private void PrepareResources()
        {
            AddPrepareAudioItem(RESOURCE_PREFIX + "SE_54_finish");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_54_fight16");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_55_cook5");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_56_decostart");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_57_deco1");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_58_broccoli");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_58_carrot");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_58_corn");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_58_greenbean");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_58_potato");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_59_deco2");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_60_topping");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_62_deco3");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_63_sourse");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_65_finish");

            AddPrepareRawImage("Pavilion02/Common/background");

            AddPrepareRawImage(RESOURCE_PREFIX + "effectiveLine");

            AddPrepareSpriteSheet("Pavilion02/Common/Hamburgs");
            AddPrepareSpriteSheet("Pavilion02/Common/Parts01");

            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts02");
        }

        #endregion

        #region Perform

        //▼===========================================================================================================

        public override void Prepare()
        {
            PrepareResources();

            base.Prepare();

            // This prepare check has no condition and always reports ready.
            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
            // Registering OnPerform here is what starts the flow. The flow methods use the fields
            // that Perform fills, so they need Perform to have run first.
            didPerformDelegateList.Add(OnPerform);
        }

        public override IEnumerator Perform()
        {
            // After the base setup, Escape is bound to the back-to-title confirmation and each
            // part is created. Every result except the background is cached for the flow methods
            // below.
            yield return base.Perform();

            // ESCキーイベント
            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

            // 背景
            Instantiate<Background>();

            // 有効ライン
            effectiveLine = Instantiate<EffectiveLine>();

            // Plate
            plate = Instantiate<Plate>();

            // Food
            food = Instantiate<Food>();

            // 見本
            sample = Instantiate<Sample>();

            // 具材パネル
            ingredientPanel = Instantiate<IngredientPanel>();

            // パーティクル_白
            particleTwinkleWhite = Instantiate<ParticleTwinkleWhite>();

            // パーティクル_黄色
            particleTwinkleYellow = Instantiate<ParticleTwinkleYellow>();

            // 料理人の注文書
            orderSheet = Instantiate<Common.OrderSheet>();

            // ボタン_NEXT
            buttonNext = Instantiate<ButtonNext>();

            // ボタン_PAUSE
            buttonPause = Instantiate<Common.ButtonPause>();
        }

        private void OnPerform()
        {
            ShowNextProcess();
        }

        //▲===========================================================================================================

        #endregion

        #region flow

        public void ShowNextProcess()
        {
            // Advances one stage per call. For example, Unknown (-1) becomes ServeHamburg (0), and
            // ServeVegetable_03 (3) becomes ServeMore (4). After ServeSauce the value reaches
            // Count and no case runs.
            currentProccess = currentProccess + 1;

            switch (currentProccess)
            {
                // ハンバーグ提供後、野菜準備
                case Process.ServeHamburg:
                    // This outer sequence only schedules ServeHamburg and PrepareVegetables, and
                    // each of those starts its own named sequence. The waits of 13 and 6.5 are
                    // fixed delays, so changing the inner timings means checking these numbers.
                    // The final step prompts for vegetables[0], because currentProccess is still
                    // ServeHamburg (0).
                    sequence
                        .Init("ServeHamburgAndPrepareVegetables")
                        .AddWithWait(() =>
                        {
                            ServeHamburg();
                            return 13;
                        })
                        .AddWithWait(() =>
                        {
                            PrepareVegetables();
                            return 6.5f;
                        })
                        .Add(() =>
                        {
                            food.PlayVoiceOfNextVegetable();
                        })
                        .Run();
                    break;

                // 野菜提供
                case Process.ServeVegetable_01:
                // Stages 1 and 2 serve the dropped vegetable and then prompt for the next one.
                // Because currentProccess is 1 or 2 here, Food prompts for vegetables[1] or
                // vegetables[2].
                case Process.ServeVegetable_02:
                    ServeVegetable();
                    // 次を促す
                    food.PlayVoiceOfNextVegetable();
                    break;

                // 野菜提供後、追加に進む
                case Process.ServeVegetable_03:
                    // The third vegetable ends the vegetable stage. No vegetable prompt follows,
                    // and the extra topping step is set up half a second after serving.
                    sequence
                        .Init("ServeVegetableAndPrepareMore")
                        .AddWithWait(() =>
                        {
                            ServeVegetable();
                            return 0.5f;
                        })
                        .Add(() =>
                        {
                            PrepareMore();
                        })
                        .Run();
                    break;

                // 追加提供
                case Process.ServeMore:
                    // Reached from FoodHamburg when the extra topping matches the hamburg type.
                    // The sauce step is set up half a second after the extra is served.
                    sequence
                        .Init("ServeMoreAndPrepareSauce")
                        .AddWithWait(() =>
                        {
                            ServeMore();
                            return 0.5f;
                        })
                        .Add(() =>
                        {
                            PrepareSauce();
                        })
                        .Run();
                    break;

                // ソース提供後、完了
                case Process.ServeSauce:
                    // Reached from FoodHamburg on a matching sauce. The 5-second wait leaves room
                    // for ServeSauce's own two 2-second steps before Finish starts.
                    sequence
                        .Init("ServeSauceAndFinish")
                        .AddWithWait(() =>
                        {
                            ServeSauce();
                            return 5;
                        })
                        .Add(() =>
                        {
                            Finish();
                        })
                        .Run();
                    break;
            }
        }

        //▼===========================================================================================================

        private void ServeHamburg()
        {
            // Shows the turner and hamburg, then plays the sound and voices while both sparkle
            // particles run. The order sheet stays up for 5 seconds, and the last step hides it
            // and stops the particles that were started earlier in this sequence.
            sequence
                .Init("ServeHamburg")
                .AddWithWait(() =>
                {
                    // ハンバーグ提供
                    food.ServeHamburg();
                    return 1.5f;
                })
                // ボワン音
                .PlaySE(RESOURCE_PREFIX + "SE_54_finish")
                // 大げさに準備料理でしたね
                .PlayVoice(RESOURCE_PREFIX + "VO_54_fight16")
                // 残りの材料で
                .AddWithWait(() =>
                {
                    particleTwinkleWhite.Play();
                    particleTwinkleYellow.Play();
                    return 4;
                })
                .PlayVoice(RESOURCE_PREFIX + "VO_55_cook5")
                .WaitForFinishPlayVoice()
                // メニュー出現音
                .PlaySE(RESOURCE_PREFIX + "SE_56_menuopen")
                // 料理人の注文書
                .AddWithWait(() =>
                {
                    orderSheet.Show();
                    return 5;
                })
                .Add(() =>
                {
                    orderSheet.Hide();
                    particleTwinkleYellow.Stop();
                    particleTwinkleWhite.Stop();
                })
                .Run();
        }

        private void PrepareVegetables()
        {
            // Shows the sample, plays two prompts with a one-second pause between them, and shows
            // the ingredient panel only after the second prompt has finished.
            sequence
                .Init("PrepareVegetables")
                .AddWithWait(() =>
                {
                    // 見本
                    sample.Show();
                    return 0.5f;
                })
                // 他にも
                .PlayVoice(RESOURCE_PREFIX + "VO_56_decostart")
                .WaitForFinishPlayVoice()
                .Wait(1)
                // どのやさいを
                .PlayVoice(RESOURCE_PREFIX + "VO_57_deco1")
                .WaitForFinishPlayVoice()
                .Add(() =>
                {
                    ingredientPanel.Show();
                })
                .Run();
        }

        private void ServeVegetable()
        {
            // food.ServeVegetable finds the vegetable by draggingIngredientType, so it must run
            // before the type is reset to Unknown in the same step. After the reset, the drag
            // state is clear for the next vegetable.
            sequence
                .Init("ServeVegetable")
                // 正解
                .PlaySE(RESOURCE_PREFIX + "SE_58_OK")
                .Add(() =>
                {
                    food.ServeVegetable();
                    ingredientPanel.HideServedVegetable();
                    instance.draggingIngredientType = Ingredient.Type.Unknown;
                })
                .Run();
        }

        private void PrepareMore()
        {
            // Hides the panel for 1.5 seconds and plays a prompt. It then shows the panel again
            // and calls food.DeactivateHamburg, and finally plays the topping prompt.
            sequence
                .InitOrLoad("PrepareMore")
                .AddWithWait(() =>
                {
                    ingredientPanel.Hide();
                    return 1.5f;
                })
                // ほかにも
                .PlayVoice(RESOURCE_PREFIX + "VO_59_deco2")
                .WaitForFinishPlayVoice()
                .AddWithWait(() =>
                {
                    ingredientPanel.Show();
                    food.DeactivateHamburg();
                    return 1;
                })
                // トッピングを
                .PlayVoice(RESOURCE_PREFIX + "VO_60_topping")
                .Run();
        }

        private void ServeMore()
        {
            // Resetting the drag type after the extra is shown means a later pointer-up on the
            // hamburg reads Unknown and matches no case.
            sequence
                .Init("ServeMore")
                // 正解
                .PlaySE(RESOURCE_PREFIX + "SE_58_OK")
                .Add(() =>
                {
                    food.ServeMore();
                    ingredientPanel.HideServedMore();
                    instance.draggingIngredientType = Ingredient.Type.Unknown;
                })
                .Run();
        }

        private void PrepareSauce()
        {
            // Uses the same hide, prompt and show pattern as PrepareMore, ending on the sauce
            // prompt.
            sequence
                .InitOrLoad("PrepareSauce")
                .AddWithWait(() =>
                {
                    ingredientPanel.Hide();
                    return 1.5f;
                })
                .PlayVoice(RESOURCE_PREFIX + "VO_62_deco3")
                .WaitForFinishPlayVoice()
                .AddWithWait(() =>
                {
                    ingredientPanel.Show();
                    return 1;
                })
                // ソースを
                .PlayVoice(RESOURCE_PREFIX + "VO_63_sourse")
                .Run();
        }

        private void ServeSauce()
        {
            sequence
                .InitOrLoad("ServeSauce")
                .AddWithWait(() =>
                {
                    // The spoon is tilted toward a point 550 units above the meat's position from
                    // the root. For example, meat at (10, -150, 0) gives a target of (10, 400, 0).
                    // The panel and sample are hidden in this same step, and the sauce layers
                    // start 2 seconds later.
                    ingredientPanel.DeactivateSauceSpoon();
                    Vector3 meatPosition = food.GetLocalPositionFromRootOfMeat();
                    ingredientPanel.TiltSauceSpoon(new Vector3(meatPosition.x, meatPosition.y + 550, meatPosition.z));
                    ingredientPanel.Hide();
                    sample.Hide();
                    return 2;
                })
                .AddWithWait(() =>
                {
                    food.ServeSauce();
                    return 2;
                })
                // ビュビュビュビュッ音
                .PlaySE(RESOURCE_PREFIX + "SE_64_source")
                .Run();
        }

        private void Finish()
        {
            // Plays the finishing sound and voice, hides pause, shows and spins the effective
            // line, restarts both particles, and moves the plate and food. The NEXT button appears
            // 7 seconds later.
            sequence
                .InitOrLoad("ServeSauce")
                // OKまんてん
                .PlaySE(RESOURCE_PREFIX + "SE_65_finish")
                .PlayVoice(RESOURCE_PREFIX + "VO_65_finish")
                .AddWithWait(() =>
                {
                    buttonPause.Hide();
                    effectiveLine.Show();
                    particleTwinkleWhite.Play();
                    particleTwinkleYellow.Play();
                    plate.Move();
                    food.Move();
                    return 7;
                })
                .AddWithWait(() =>
                {
                    buttonNext.Show();
                    return 0.5f;
                })
                .Run();
        }

        /// <summary>
        /// These forward to the cached ingredient panel, so they work only after Perform has
        /// created it.
        /// </summary>
        public void ActivateIngredients()
        {
            ingredientPanel.ActivateIngredients();
        }

        public void DeactivateOtherIngredients(Ingredient.Type type)
        {
            ingredientPanel.DeactivateOtherIngredients(type);
        }

        //▲===========================================================================================================

        #endregion
    }
}
