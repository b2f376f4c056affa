/*
 * Rect that creates the lift and the car picture as children and raises itself on request. Prepare
 * adds a canvas group and reports false until it exists. Perform creates CarLift and then
 * CarImage, keeping only the image for the calls that switch its side. LiftUpBody plays the lift
 * sound and moves the rect up 130 units over one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class Car : ZennoVik.Assemblies.Core.Rect
    {
        #region Variables
        private CarImage image;
        #endregion

        #region Constructor
        public Car()
        {   
        }
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                this.AddCanvasGroup(false, false, false);

                return true;
            });

            this.onPrepareDelegateList.Add(() =>
            {
                if (this.uCanvasGroup == null)
                    return false;

                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.Instantiate<CarLift>();
            // Only the image is kept, because ShowRightBody and ShowLeftBody pass their calls on
            // to it.
            this.image = this.Instantiate<CarImage>();
        }
        #endregion

        #region Helpers
        public void ShowRightBody()
        {
            this.image.ShowRightBody();
        }
        public void ShowLeftBody()
        {
            this.image.ShowLeftBody();
        }

        public void LiftUpBody()
        {
            // MoveByY is relative, so each call raises the rect a further 130 units from wherever
            // it is.
            this.sequence.Init("LiftUpBody", true, 2).PlaySE("Pavilion03/OptionTyre/SE_lift_up").MoveByYWithWait(this, 130, 1, EaseType.linear).Run();
        }
        #endregion
        #endregion
    }
}
