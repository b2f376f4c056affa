using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;

using Models.Pavilion02;

namespace Assemblies.Pavilion02.Prepare
{
    /// <summary>
    /// One food layer in the bowl; its type selects the sprite, and it is shown and hidden through
    /// alpha.
    /// </summary>
    public class ProcessDropAndMixBowlFood : Image, IAssemblySprite
    {
        #region type
        private Food.Type _type = Food.Type.Unknown;
        public Food.Type type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    _type = value;
                }
            }
        }
        #endregion

        public override void Prepare ()
        {
            base.Prepare ();

            onPrepareDelegateList.Add(() =>
                {
                    // Preparation is held back until the panel has assigned the type.
                    if (type == Food.Type.Unknown)
                    {
                        return false;
                    }

                    // Types with a value of 3 or more take their sprites from Prepare Parts01; the
                    // lower ones keep the default sheet.
                    if ((int)type >= 3)
                    {
                        spriteSheetName = "Pavilion02/Prepare/Parts01";
                    }
                    imageName = "bowl_food_{0}".Sprintf(type.ToString().ToLower());
                    return true;
                });
        }

        public override IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());
        }

        public void Show()
        {
            alpha = 1f;
        }

        public void Hide()
        {
            alpha = 0f;
        }
    }
}
