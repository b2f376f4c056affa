/*
 * Runs the preparation screen and acts as the hub that its child assemblies reach through the
 * static instance. Prepare registers audio, image and sprite-sheet resources and queues OnPerform.
 * Perform starts the background music, binds Escape key-up to Root's ConfirmBackToTitle handler,
 * and creates the background, the drop-and-mix process, the finger sign and a pause button. When
 * mixing ends, ProcessDropAndMix calls StartShapeProcess, which creates the progress image, the
 * shaping process and the arrow and target signs. The remaining public methods only forward to
 * those children, so each one needs its child to exist first.
 */
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using Assemblies.Pavilion02.Common;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion02.Prepare
{
    public class Container : global::ZennoVik.Assemblies.Core.Container
    {
        private static Container _instance = null;
        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        public const string RESOURCE_PREFIX = "Pavilion02/Prepare/";

        private ProcessShape processShape;
        private SignFinger signFinger;
        private SignArrow signArrow;
        private SignTarget signTarget;
        private BackgroundProgress progress;

        public override void Awake() 
        {
            // ProcessDropAndMix reaches this screen through instance, so instance stays null until
            // this Awake has run.
            _instance = this;
        }

        private void PrepareResources()
        {
            // audio
            AddPrepareAudioItem("Pavilion02/Prepare/BGM_cook");
            AddPrepareAudioItem("Pavilion02/Prepare/SE_40_finish");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_11_cook1");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_25_cook2");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_26_cook3");

            AddPrepareAudioItem("Pavilion02/Prepare/VO_27_fight6");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_27_fight10");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_30_fight7");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_33_fight8");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_35_fight9");
            AddPrepareAudioItem("Pavilion02/Prepare/VO_38_fight10");

            AddPrepareAudioItem("Pavilion02/Prepare/drop_to_bowl_breadcrumbs");
            AddPrepareAudioItem("Pavilion02/Prepare/drop_to_bowl_egg");
            AddPrepareAudioItem("Pavilion02/Prepare/drop_to_bowl_mincedmeat");
            AddPrepareAudioItem("Pavilion02/Prepare/drop_to_bowl_mix_01");
            AddPrepareAudioItem("Pavilion02/Prepare/drop_to_bowl_mix_03");

            // rawimage
            AddPrepareRawImage("Pavilion02/Common/background");

            // spritesheet
            AddPrepareSpriteSheet("Pavilion02/Common/Parts01");
            AddPrepareSpriteSheet("Pavilion02/Prepare/Parts01");
            AddPrepareSpriteSheet("Pavilion02/Prepare/Parts02");
        }
        public override void Prepare()
        {
            PrepareResources();
            

            base.Prepare();

            onPrepareDelegateList.Add(() =>
                {
                    return true;
                });

            didPerformDelegateList.Add(OnPerform);
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            ResourceLoader.instance.PlayBGM("Pavilion02/Prepare/BGM_cook");

            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape,
                Root.instance.ConfirmBackToTitle<Container>);

            Instantiate<Background>();
            Instantiate<BackgroundNote>();
            Instantiate<ProcessDropAndMix>();
            // Only the finger sign is created here. The finger methods therefore work from Perform
            // onward, while the arrow, target and progress methods need StartShapeProcess first.
            signFinger = Instantiate<SignFinger>();
            Instantiate<Pavilion02.Common.ButtonPause>();
        }

        private void OnPerform()
        {
            // Waits one second after the screen is performed before playing the first voice line.
            sequence.Init("ShowPrepareScreen")
				.Wait(1f)
                .PlayVoice("Pavilion02/Prepare/VO_11_cook1")
                .Run();
        }

        #region Shape
        /// <summary>
        /// Called once mixing is finished. It fills progress, processShape, signArrow and
        /// signTarget, which NextShapeProgress, the arrow and target sign methods, ShowNextProgress
        /// and HideProgress dereference.
        /// </summary>
        public void StartShapeProcess()
        {
            progress = Instantiate<BackgroundProgress>();
            processShape = Instantiate<ProcessShape>();

            signArrow = Instantiate<SignArrow>();
            signTarget = Instantiate<SignTarget>();
        }
        #endregion

        #region NextShapeProgress
        public void NextShapeProgress()
        {
            processShape.CallNextProgress();
        }
        #endregion

        #region Sign
        /// <summary>
        /// Duration defaults to 3 seconds and direction to Up; ProcessDropAndMix relies on both
        /// defaults because it passes only the two positions.
        /// </summary>
        public void StartFingerSignMove(Vector3 fromPosition, Vector3 toPosition, float duration = 3f, SignFinger.Direction direction = SignFinger.Direction.Up)
        {
            signFinger.StartMove(fromPosition, toPosition, duration, direction);
        }

        public void StopFingerSignMove()
        {
            signFinger.StopMove();
        }

        /// <summary>
        /// Used for the mixing hint, which circles around the bowl's middle position.
        /// </summary>
        public void StartFingerSignCircleMove(Vector3 position)
        {
            signFinger.StartCircleMove(position);
        }

        public void ShowFingerSign()
        {
            signFinger.Show();
        }

        public void HideFingerSign()
        {
            signFinger.Hide();
        }

        public void StartArrowSignMove(Vector3 fromPosition, Vector3 toPosition, bool reverse = false)
        {
            signArrow.StartMove(fromPosition, toPosition, reverse);
        }

        public void HideArrowSign()
        {
            signArrow.Hide();
        }

        public void BlinkTargetSign(Vector3 position)
        {
            signTarget.Blink(position);
        }

        public void ActivateTargetSign()
        {
            signTarget.Activate();
        }

        public void HideTargetSign()
        {
            signTarget.Hide();
        }
        #endregion

        #region ShowNextProgress
        /// <summary>
        /// Refreshes the progress image from the current shaping progress and fades it in.
        /// </summary>
        public void ShowNextProgress()
        {
            progress.Show();
        }
        #endregion

        #region HideProgress
        public void HideProgress()
        {
            progress.Hide();
        }
        #endregion
    }
}
