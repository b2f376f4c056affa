/*
 * Shows a pointing finger that demonstrates the gesture for the current step of the procedure.
 * Show picks one of five animations from Container.instance.currentProcess: a fade in place for
 * the shave and shape steps, a back-and-forth move for disinfecting, a slide down to y 0 for
 * filling resin, a 300-unit drop for throwing lighton, and a drop from the centre for mouth wash.
 * All five run under one sequence name, so Hide can stop whichever is active. Positions come from
 * 3 by 3 tables indexed by teethPatternIndex and then currentToothIndex.
 */
using static ZennoVik.Assemblies.Base;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class SignFinger : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Shared by every animation and by Hide. Giving one animation its own name would leave it
        /// out of reach of Hide.
        /// </summary>
        private const string SEQUENCE_NAME = "ShowFingerSign";
        /// <summary>
        /// Also used for the shape steps, because Show sends those to the same method.
        /// </summary>
        private static readonly Vector2[][] POSITION_LIST_FOR_SHAVE_PROCESS =
        {
            new Vector2[]
            {
                new Vector2(-550.0f, 0.0f),
                new Vector2(0.0f, -100.0f),
                new Vector2(600.0f, -480.0f)
            },
            new Vector2[]
            {
                new Vector2(-550.0f, -250.0f),
                new Vector2(250.0f, -100.0f),
                new Vector2(520.0f, -100.0f)
            },
            new Vector2[]
            {
                new Vector2(-700.0f, -100.0f),
                new Vector2(-100.0f, -450.0f),
                new Vector2(600.0f, -230.0f)
            }
        };
        /// <summary>
        /// Start points of the disinfect ping-pong; POSITION_TO_LIST_FOR_DISINFECT_PROCESS holds
        /// the matching end points. For pattern 0, tooth 0, the finger swings between (-700, -100)
        /// and (-300, 200).
        /// </summary>
        private static readonly Vector2[][] POSITION_FROM_LIST_FOR_DISINFECT_PROCESS =
        {
            new Vector2[]
            {
                new Vector2(-700.0f, -100.0f),
                new Vector2(-200.0f, -250.0f),
                new Vector2(450.0f, -480.0f)
            },
            new Vector2[]
            {
                new Vector2(-700.0f, -350.0f),
                new Vector2(50.0f, -250.0f),
                new Vector2(350.0f, -250.0f)
            },
            new Vector2[]
            {
                new Vector2(-1000.0f, -250.0f),
                new Vector2(-300.0f, -480.0f),
                new Vector2(400.0f, -350.0f)
            }
        };
        private static readonly Vector2[][] POSITION_TO_LIST_FOR_DISINFECT_PROCESS =
        {
            new Vector2[]
            {
                new Vector2(-300.0f, 200.0f),
                new Vector2(250.0f, 150.0f),
                new Vector2(800.0f, -400.0f)
            },
            new Vector2[]
            {
                new Vector2(-300.0f, 0.0f),
                new Vector2(450.0f, 150.0f),
                new Vector2(600.0f, 150.0f)
            },
            new Vector2[]
            {
                new Vector2(-500.0f, 200.0f),
                new Vector2(100.0f, -300.0f),
                new Vector2(700.0f, 0.0f)
            }
        };
        /// <summary>
        /// Every start point has y 450, and ShowForFillResinProcess moves to y 0, so each run is a
        /// 450-unit slide down.
        /// </summary>
        private static readonly Vector2[][] POSITION_LIST_FOR_FILL_RESIN_PROCESS =
        {
            new Vector2[]
            {
                new Vector2(-600.0f, 450.0f),
                new Vector2(-50.0f, 450.0f),
                new Vector2(550.0f, 450.0f)
            },
            new Vector2[]
            {
                new Vector2(-620.0f, 450.0f),
                new Vector2(180.0f, 450.0f),
                new Vector2(420.0f, 450.0f)
            },
            new Vector2[]
            {
                new Vector2(-800.0f, 450.0f),
                new Vector2(-200.0f, 450.0f),
                new Vector2(500.0f, 450.0f)
            }
        };
        /// <summary>
        /// Each entry is 200 above the matching LightCorn slot. The 300 drop in
        /// ShowForThrowLightonProcess therefore ends 100 below the cone, for example going from 450
        /// to 150 against a cone at 250.
        /// </summary>
        private static readonly Vector2[][] POSITION_LIST_FOR_THROW_LIGHTON_PROCESS =
        {
            new Vector2[]
            {
                new Vector2(-550.0f, 450.0f),
                new Vector2(0.0f, 350.0f),
                new Vector2(620.0f, 0.0f)
            },
            new Vector2[]
            {
                new Vector2(-570.0f, 220.0f),
                new Vector2(220.0f, 350.0f),
                new Vector2(500.0f, 350.0f)
            },
            new Vector2[]
            {
                new Vector2(-750.0f, 350.0f),
                new Vector2(-130.0f, 50.0f),
                new Vector2(570.0f, 250.0f)
            }
        };

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            // Any process not listed falls to the default branch, which starts nothing and leaves
            // the finger as it is.
            switch (Container.instance.currentProcess)
            {
                case Container.Process.SelectShaveTool:
                case Container.Process.ShaveLeft:
                case Container.Process.ShaveCenter:
                case Container.Process.ShaveRight:
                case Container.Process.SelectShapeTool:
                case Container.Process.ShapeLeft:
                case Container.Process.ShapeCenter:
                case Container.Process.ShapeRight:
                    ShowForShaveProcess();
                    break;
                case Container.Process.SelectDisinfectTool:
                case Container.Process.DisinfectLeft:
                case Container.Process.DisinfectCenter:
                case Container.Process.DisinfectRight:
                    ShowForDisinfectProcess();
                    break;
                case Container.Process.SelectFillResinTool:
                case Container.Process.FillResinLeft:
                case Container.Process.FillResinCenter:
                case Container.Process.FillResinRight:
                    ShowForFillResinProcess();
                    break;
                case Container.Process.SelectThrowLightonTool:
                case Container.Process.ThrowLightonLeft:
                case Container.Process.ThrowLightonCenter:
                case Container.Process.ThrowLightonRight:
                    ShowForThrowLightonProcess();
                    break;
                case Container.Process.SelectMouthWash:
                case Container.Process.MouthWash:
                    ShowForMouthWashProcess();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Places the finger at alpha 0.8, waits 0.5 seconds, then fades it out over 2 seconds.
        /// </summary>
        private void ShowForShaveProcess()
        {
            sequence.InitOrLoad(SEQUENCE_NAME, true).Add(() =>
            {
                position = POSITION_LIST_FOR_SHAVE_PROCESS[Container.instance.teethPatternIndex][Container.instance.currentToothIndex];
                alpha = 0.8f;
            }).Wait(0.5f).FadeOutWithWait(this, 2.0f, EaseType.easeOutQuad, LoopType.none).Run();
        }

        /// <summary>
        /// Unlike the other branches, the from and to points are read when this method is called,
        /// since they are call arguments and not values read inside a step. The ping-pong loop uses
        /// a 2-second duration, and no fade-out follows.
        /// </summary>
        private void ShowForDisinfectProcess()
        {
            sequence.InitOrLoad(SEQUENCE_NAME, true).Add(() =>
            {
                alpha = 0.8f;
            }).MoveWithWait(this, POSITION_FROM_LIST_FOR_DISINFECT_PROCESS[Container.instance.teethPatternIndex][Container.instance.currentToothIndex],
                            POSITION_TO_LIST_FOR_DISINFECT_PROCESS[Container.instance.teethPatternIndex][Container.instance.currentToothIndex], 2.0f, EaseType.easeInOutSine, LoopType.pingPong).Run();
        }

        /// <summary>
        /// Starts at y 450 and moves to y 0 over 2 seconds, then fades out over 2 more seconds.
        /// </summary>
        private void ShowForFillResinProcess()
        {
            sequence.InitOrLoad(SEQUENCE_NAME, true).Add(() =>
            {
                position = POSITION_LIST_FOR_FILL_RESIN_PROCESS[Container.instance.teethPatternIndex][Container.instance.currentToothIndex];
                alpha = 0.8f;
            }).MoveToY(this, 0.0f, 2.0f, EaseType.easeInOutSine, LoopType.none).FadeOutWithWait(this, 2.0f, EaseType.easeInOutSine, LoopType.none).Run();
        }

        private void ShowForThrowLightonProcess()
        {
            sequence.InitOrLoad(SEQUENCE_NAME, true).Add(() =>
            {
                position = POSITION_LIST_FOR_THROW_LIGHTON_PROCESS[Container.instance.teethPatternIndex][Container.instance.currentToothIndex];
                alpha = 0.8f;
            }).MoveByY(this, -300.0f, 2.0f, EaseType.easeInOutSine, LoopType.none).FadeOutWithWait(this, 2.0f, EaseType.easeInOutSine, LoopType.none).Run();
        }

        /// <summary>
        /// Uses no table: it always moves from (0, 0) to (0, -450), so the pattern and tooth
        /// indexes play no part.
        /// </summary>
        private void ShowForMouthWashProcess()
        {
            sequence.InitOrLoad(SEQUENCE_NAME, true).Add(() =>
            {
                alpha = 0.8f;
            }).Move(this, Vector3.zero, new Vector3(0.0f, -450.0f, 0.0f), 2.0f, EaseType.easeOutQuad, LoopType.none).FadeOutWithWait(this, 2.0f, EaseType.easeInOutSine, LoopType.none).Run();
        }

        /// <summary>
        /// Stops the shared sequence at once and hides the finger. If no such sequence exists yet,
        /// alpha is left unchanged.
        /// </summary>
        public void Hide()
        {
            if (sequence.Exists(SEQUENCE_NAME))
            {
                sequence.Load(SEQUENCE_NAME, false).StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
