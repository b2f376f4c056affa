/*
 * Plays a hint-finger animation that depends on how often it has been shown. The first call fades
 * out from 0.8 alpha. The second steps through the three can positions, and the third strokes
 * downward from a start point chosen by the current car model. shownAmount counts calls and
 * numbers each sequence ShowFingerSign_01 to _03, and Hide uses the same counter to stop the
 * latest one. Calls after the third match no case and only advance the counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionOil
{
    public class SignFinger : Image, IAssemblySprite
    {
        #region Variables
        /// <summary>
        /// Name pattern for the hint sequences; Show formats it with shownAmount + 1, so numbering
        /// starts at 01.
        /// </summary>
        private string sequenceName = "ShowFingerSign_{0:D2}";

        /// <summary>
        /// Number of Show calls so far; it is incremented even when no case matches.
        /// </summary>
        private int shownAmount = 0;
        #endregion

        #region Constructor
        public SignFinger() {}
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
        #endregion

        #region Helpers
        public void Show()
        {
            switch (this.shownAmount)
            {
            case 0:
                this.sequence.InitOrLoad(this.sequenceName.Sprintf(this.shownAmount + 1), true).Add(() =>
                {
                    this.alpha = 0.8f;
                }).FadeOutWithWait(this, 2, EaseType.easeOutQuad).Run();
                break;
            case 1:
                // Starts at x -600, so the first move, also to -600, covers no distance. The later
                // moves visit 0 and 600, the same x values OilCan gives cans 1 and 2, with a
                // one-second Wait after each move.
                this.position = new Vector3(-600, 0);

                this.sequence.Init(this.sequenceName.Sprintf(this.shownAmount + 1), true).Add(() =>
                {
                    this.alpha = 0.8f;
                }).MoveToWithWait(this, new Vector3(-600, 0, 0), 0f, EaseType.easeOutSine).Wait(1
                ).MoveToWithWait(this, Vector3.zero, 0f, EaseType.easeOutSine).Wait(1
                ).MoveToWithWait(this, new Vector3(600, 0, 0), 0f, EaseType.easeOutSine).Wait(1).Run();
                break;
            case 2:
                // Stays at the origin if the car model matches none of the listed cases.
                Vector2 fromPosition = Vector2.zero;
                switch (Models.Pavilion03.Car.instance.model)
                {
                case Models.Pavilion03.Car.Model.Normal:
                    fromPosition = new Vector2(800f, 150f);
                    break;
                case Models.Pavilion03.Car.Model.Mini:
                    fromPosition = new Vector2(750f, 150f);
                    break;
                case Models.Pavilion03.Car.Model.Onebox:
                case Models.Pavilion03.Car.Model.Suv:
                    fromPosition = new Vector2(830f, 150f);
                    break;
                case Models.Pavilion03.Car.Model.Sports:
                    fromPosition = new Vector2(950f, 50f);
                    break;
                }

                // The start point is applied when the sequence runs. MoveByY then shifts the
                // finger 300 units lower and FadeOutWithWait fades it, each over 1.5 seconds.
                this.sequence.InitOrLoad(this.sequenceName.Sprintf(this.shownAmount + 1), true).Add(() =>
                {
                    this.position = fromPosition;
                    this.alpha = 0.8f;
                }).MoveByY(this, -300, 1.5f, EaseType.easeInOutSine).FadeOutWithWait(this, 1.5f, EaseType.easeInOutSine).Run();
                break;
            }

            this.shownAmount++;
        }
        public void Hide()
        {
            // After Show the counter is one ahead, and the name pattern adds nothing here, so
            // shownAmount names the last sequence started. Before any Show it would name
            // ShowFingerSign_00, which Exists rejects.
            if (this.sequence.Exists(this.sequenceName.Sprintf(this.shownAmount)))
            {
                this.sequence.Load(this.sequenceName.Sprintf(this.shownAmount)).StopImmediately();

                this.alpha = 0;
            }
        }
        #endregion
        #endregion
    }
}
