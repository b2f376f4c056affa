/*
 * Shows one ingredient as an icon in a vertical list at x 50, placed by its index, drawn
 * half-transparent in Ghost status and pulsing in Pump status. The prepare step fills in position,
 * image and alpha only once index, ingredient type and status are all set. Perform builds a "Pump"
 * sequence without running it, and assigning Pump to status later loads and runs that sequence.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using Models.Pavilion01.Enumerates;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class DescriptionIcon : Image, IAssemblySprite
    {
        /// <summary>
        /// Normal starts at 1, so the default value 0 means no status has been chosen.
        /// </summary>
        public enum Status
        {
            Normal = 1,
            Ghost,
            Pump,
            Right,
            Wrong,
        }

        public Models.Pavilion01.Enumerates.IngredientType ingredientType;
        private Status _status;
        /// <summary>
        /// -1 means no list slot has been assigned yet.
        /// </summary>
        public int index = -1;

        public Status status
        {
            get { return _status; }
            set
            {
                _status = value;

                // Only Pump triggers an action here. The Ghost alpha is applied only in the
                // prepare step, so a later change to Ghost does not alter alpha.
                if (value == Status.Pump)
                {
                    sequence.Load("Pump", false).Run();
                }
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // Any missing setting returns false before position, image or alpha are written.
                if (index == -1) return false;
                if (ingredientType == IngredientType.None) return false;
                if ((int)status == 0) return false;

                position = new Vector3(50f, CalculateY(), -30f);

                // The sprite name is the enum member name converted to lower snake case.
                imageName = ingredientType.ToString().ToLowerSnakeCase();

                if (status == Status.Ghost)
                {
                    alpha = 0.5f;
                }
                else
                {
                    alpha = 1.0f;
                }

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // The sequence is set up here but not run. The status setter starts it: scale to 1.2
            // and back in half-second steps, then a one-second pause.
            sequence
                .Init("Pump", true)
                .ScaleToWithWait(this, Vector3.one * 1.2f, 0.5f, EaseType.easeInOutSine)
                .ScaleToWithWait(this, Vector3.one, 0.5f, EaseType.easeInOutSine)
                .Wait(1f);
        }

        private float CalculateY()
        {
            // Slots are 300 apart (1200 / 4), going downward from 450. Index 0 gives 450, 1 gives
            // 150, 2 gives -150 and 3 gives -450.
            return index * 1200f / 4.00f * -1 + 450;
        }
    }
}
