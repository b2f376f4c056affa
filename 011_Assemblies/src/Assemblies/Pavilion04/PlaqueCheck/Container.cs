/*
 * Runs the plaque-check step. A tool panel slides in and the player taps a tool. The player then
 * drags a cotton swab over three upper teeth and then three lower teeth until each is brushed, and
 * the Brushing container takes over. Perform builds the child assemblies and hooks the pointer
 * events, and OnPerform starts the voice sequence. NextProcess is the state machine over
 * currentProcess. Both a tool tap and every drag step call it, so each branch must tolerate
 * repeated calls.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities.RandomExtension;
using static ZennoVik.Utilities.Sequence;
using UnityEngine;
using Models.Pavilion04;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion04.PlaqueCheck
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Prefix that this class, Teeth and Tool use to build audio resource names, e.g.
        /// RESOURCE_PREFIX + "VO_good".
        /// </summary>
        public const string RESOURCE_PREFIX = "Pavilion04/PlaqueCheck/";

        /// <summary>
        /// Set in Awake. Tool reaches this container through it to call NextProcess.
        /// </summary>
        private static Container _instance = null;
        public static Container instance { get { return _instance; } }

        private Background background;
        private Teeth[] teethes;
        private ToolPanel toolPanel;
        private ToolCottonSwab toolCottonSwab;
        private SignFinger signFinger;

        public override void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Queues the BGM, voices, background image and sprite sheets for this step. Prepare calls
        /// it before base.Prepare.
        /// </summary>
        private void PrepareResources()
        {
            AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_work");

            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_check_polish");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_check_polish_more");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_good");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_paint_medicine");

            AddPrepareRawImage("Pavilion04/DentalMirror/background");

            AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
            AddPrepareSpriteSheet("Pavilion04/PlaqueCheck/Parts01");
            AddPrepareSpriteSheet("Pavilion04/PlaqueCheck/TeethBefore");
        }

        public override void Prepare()
        {
            PrepareResources();

            base.Prepare();

            // Allocates six empty slots (Teeth.TOTAL_AMOUNT), which Perform then fills. Escape
            // asks for confirmation before going back to the title.
            onPrepareDelegateList.Add(() =>
            {
                Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
                teethes = new Teeth[Teeth.TOTAL_AMOUNT];

                return true;
            });

            // OnPerform runs after Perform, once the tool panel it shows exists.
            didPerformDelegateList.Add(OnPerform);
        }

        /// <summary>
        /// UpperLeft through LowerRight have the values 0 to 5, matching the tooth indexes. Only
        /// Start, UpperLeft, LowerLeft and Finish are ever assigned; the other row members serve
        /// only as shared case labels.
        /// </summary>
        private enum Process : int
        {
            Unknown = -2,
            Start = -1,
            UpperLeft,
            UpperCenter,
            UpperRight,
            LowerLeft,
            LowerCenter,
            LowerRight,
            Finish,
        }

        /// <summary>
        /// Gates the drag handlers. It starts true, so dragging does nothing until NextProcess
        /// leaves Start.
        /// </summary>
        private bool disabled = true;
        private Process currentProcess = Process.Unknown;

        public override System.Collections.IEnumerator Perform()
        {
            yield return base.Perform();

            ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_work");

            background = Instantiate<Background>();

            // The index is set right after Instantiate. Teeth's prepare delegate returns false
            // while the index is -1, and the index picks the tooth's image and position.
            for (var i = 0; i < teethes.Length; i++)
            {
                var t = Instantiate<Teeth>();
                t.index = i;
                teethes[i] = t;
            }

            toolPanel = Instantiate<ToolPanel>();
            toolCottonSwab = Instantiate<ToolCottonSwab>();
            // ToolCottonSwab's prepare delegate returns false while direction is Unknown.
            toolCottonSwab.direction = ToolCottonSwab.Direction.Upper;
            signFinger = Instantiate<SignFinger>();

            Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();

            // PointerDown and PointerUp share the begin and end handlers, so a tap without
            // movement still hides and restores the finger hint.
            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
            AddEventHandler(EventTriggerType.PointerDown, OnBeginDrag);
            AddEventHandler(EventTriggerType.Drag, OnDrag);
            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
            AddEventHandler(EventTriggerType.PointerUp, OnEndDrag);
        }

        private void OnPerform()
        {
            currentProcess = Process.Start;

            // The second voice is not awaited, so the tool panel slides in while it plays.
            sequence.Init("ShowPlaqueCheckContainer")
                .Wait(1.0f)
                .PlayVoice(RESOURCE_PREFIX + "VO_check_polish")
                .WaitForFinishPlayVoice()
                .PlayVoice(RESOURCE_PREFIX + "VO_paint_medicine")
                .Add(() =>
                    {
                        toolPanel.Show();
                    })
                .Run();
        }

        /// <summary>
        /// On a tool tap, Start moves to the upper row. In a row state the method returns unchanged
        /// until all three teeth of that row report brushed. OnDrag calls it after every move, so
        /// this acts as a poll.
        /// </summary>
        public void NextProcess()
        {
            switch (currentProcess)
            {
                case Process.Start:
                    currentProcess = Process.UpperLeft;
                    toolPanel.Hide();
                    toolCottonSwab.Show();
                    ShowFingerSign();
                    Activate();
                    break;
                case Process.UpperLeft:
                case Process.UpperCenter:
                case Process.UpperRight:
                    if (!teethes[0].brushed || !teethes[1].brushed || !teethes[2].brushed)
                    {
                        return;
                    }
                    // Set before the sequence runs. Later drag calls then land in the lower-row
                    // case and return there instead of restarting this sequence.
                    currentProcess = Process.LowerLeft;
                    sequence.Init("BrushLowerTeeth")
                        .Add(() =>
                            {
                                Deactivate();
                                HideFingerSign();
                                toolCottonSwab.Hide();
                            })
                            .PlayVoice(RESOURCE_PREFIX + "VO_check_polish_more")
                            .Add(() =>
                                {
                                    // The background and all six teeth move by the same amount, so
                                    // the layout stays aligned. Upper teeth ease over 2 seconds
                                    // while lower teeth jump at once, and the 2.5 second wait
                                    // covers the 2 second move.
                                    var moveY = background.GetMoveY();

                                    background.Move(moveY);
                                    for (var i = 0; i < teethes.Length; i++)
                                    {
                                        if (i < Teeth.ROW_AMOUNT)
                                        {
                                            teethes[i].Move(moveY, 2.0f);
                                        }
                                        else
                                        {
                                            teethes[i].Move(moveY, 0.0f);
                                        }
                                    }
                                })
                            .Wait(2.5f)
                            .Add(() =>
                                {
                                    toolCottonSwab.direction = ToolCottonSwab.Direction.Lower;
                                    toolCottonSwab.Show();
                                    ShowFingerSign();
                                    Activate();
                                })
                            .Run();
                    break;
                case Process.LowerLeft:
                case Process.LowerCenter:
                case Process.LowerRight:
                    if (!teethes[3].brushed || !teethes[4].brushed || !teethes[5].brushed)
                    {
                        return;
                    }
                    // Set first for the same reason as LowerLeft. Later drags fall to the default
                    // case and do nothing.
                    currentProcess = Process.Finish;
                    sequence.Init("BrushedTeeth")
                        .Add(() =>
                            {
                                Deactivate();
                                HideFingerSign();
                                toolCottonSwab.Hide();
                            })
                        .PlayVoice(RESOURCE_PREFIX + "VO_good").WaitForFinishPlayVoice().Wait(0.5f)
                        .Add(() =>
                            {
								Root.instance.ToggleContainer<Assemblies.Pavilion04.Brushing.Container, Assemblies.Pavilion04.PlaqueCheck.Container>();
                            })
                        .Run();
                    break;
                default:
                    break;
            }
        }

        private void Activate()
        {
            disabled = false;
        }

        private void Deactivate()
        {
            disabled = true;
        }

        private void OnBeginDrag(PointerEventData eventData)
        {
            if (disabled)
            {
                return;
            }

            HideFingerSign();
        }

        private void OnDrag(PointerEventData eventData)
        {
            if (disabled)
            {
                return;
            }

            // Converts the screen point to a world point, then divides by the canvas x scale to
            // get the canvas units that the teeth and swab use. For example, world x 3 at scale
            // 0.01 gives 300. The x scale is applied to both axes.
            var position = (Vector2)(Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x);

            toolCottonSwab.Move(position);

            for (var i = 0; i < teethes.Length; i++)
            {
                teethes[i].Check(position);
           }

            NextProcess();
        }

        private void OnEndDrag(PointerEventData eventData)
        {
            if (disabled)
            {
                return;
            }

            ShowFingerSign();
        }

        /// <summary>
        /// Points the hint at the first unbrushed tooth of the current row, using the tooth index
        /// as the path index. For example, in the lower row with tooth 3 brushed and tooth 4 not,
        /// it shows path 4. A fully brushed row shows nothing.
        /// </summary>
        public void ShowFingerSign()
        {
            switch (currentProcess)
            {
                case Process.UpperLeft:
                case Process.UpperCenter:
                case Process.UpperRight:
                    if (!teethes[0].brushed)
                    {
                        signFinger.Show(0);
                        return;
                    }
                    if (!teethes[1].brushed)
                    {
                        signFinger.Show(1);
                        return;
                    }
                    if (!teethes[2].brushed)
                    {
                        signFinger.Show(2);
                        return;
                    }
                    break;
                case Process.LowerLeft:
                case Process.LowerCenter:
                case Process.LowerRight:
                    if (!teethes[3].brushed)
                    {
                        signFinger.Show(3);
                        return;
                    }
                    if (!teethes[4].brushed)
                    {
                        signFinger.Show(4);
                        return;
                    }
                    if (!teethes[5].brushed)
                    {
                        signFinger.Show(5);
                        return;
                    }
                    break;
                default:
                    signFinger.Show((int)currentProcess);
                    break;
            }
        }

        public void HideFingerSign()
        {
            signFinger.Hide();
        }
    }
}
