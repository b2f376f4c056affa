/*
 * Car picture that can face right or left. Prepare picks the right-facing texture from the current
 * car model's index and remembers the starting position. ShowRightBody restores that position at
 * normal scale, and ShowLeftBody mirrors the picture horizontally and moves it 30 units left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionTyre
{
    public class CarImage : Image, IAssemblyRawImage
    {
        #region Variables
        private Vector2 originalPosition;
        #endregion

        #region Constructor
        public CarImage()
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
                // The index is used without an offset, so index 3 selects car_right_03.
                this.imageName = "Pavilion03/OptionTyre/car_right_{0:D2}".Sprintf(Models.Pavilion03.Car.instance.index);
                
                this.originalPosition = this.position;
                
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
        #endregion

        #region Helpers
        public void ShowRightBody()
        {
            this.position = this.originalPosition;
            this.scale = Vector3.one;
        }
        public void ShowLeftBody()
        {
            // The offset is taken from the current position, so two ShowLeftBody calls in a row
            // move it 60 units; ShowRightBody resets it from originalPosition.
            this.position = new Vector2(this.position.x - 30, this.position.y);
            this.scale = new Vector3(-1.0f, 1.0f, 1);
        }
        #endregion
        #endregion
    }
}
