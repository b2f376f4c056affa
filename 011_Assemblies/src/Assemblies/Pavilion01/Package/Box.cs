/*
 * Cake box raw image that picks its picture from its open or close state and from the Cake model's
 * isAllergy and isXmas flags.
 */
using System;
using System.Collections;
using UnityEngine;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Package
{
    public class Box : Image, IAssemblyRawImage
    {
        public enum State
        {
            Nothing = 0,
            Open = 1,
            Close = 2,
        }

        /// <summary>
        /// Read by the prepare delegate and by createImageName. Assigning it directly does not
        /// rename the image, while stateChange does both.
        /// </summary>
        public State state;

        public Box()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                // With state Nothing the delegate returns false before any imageName is set.
                if (state.Equals(State.Nothing)) return false;

                imageName = createImageName();
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void stateChange(State state)
        {
            this.state = state;
            imageName = createImageName();
        }


        private string createImageName()
        {
            string additional = string.Empty;
            // isAllergy wins over isXmas. With neither flag set, the suffix stays empty.
            if(Models.Pavilion01.Cake.instance.isAllergy)
            {
                additional = "_allergy";
            }
            else if (Models.Pavilion01.Cake.instance.isXmas)
            {
                additional = "_xmas";
            }
            // The state name fills both the folder and the file. For example, Close with isAllergy
            // gives "Pavilion01/Package/Close/box_close_allergy".
            return "Pavilion01/Package/{0}/box_{1}{2}".Sprintf(
                state.ToString(), state.ToString().ToLower(), additional);
        }
    }
}
