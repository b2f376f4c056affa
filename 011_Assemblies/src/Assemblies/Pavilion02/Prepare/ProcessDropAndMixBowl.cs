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
    /// Bowl that holds the food layers and the foreground, which receives input.
    /// </summary>
    public class ProcessDropAndMixBowl : Image, IAssemblySprite
    {
        private ProcessDropAndMixBowlFoodBase foodBase;
        private ProcessDropAndMixBowlFoodPanel foodPanel;
        private ProcessDropAndMixBowlForeground foreground;

        public override void Prepare ()
        {
            base.Prepare ();

            // The canvas group is added first; the next step returns false until it exists, which
            // holds preparation back.
            onPrepareDelegateList.Add(() =>
                {
                    AddCanvasGroup();
                    return true;
                });

            onPrepareDelegateList.Add(() =>
                {
                    if (uCanvasGroup == null)
                    {
                        return false;
                    }
                    return true;
                });
        }

        public override IEnumerator Perform ()
        {
            yield return StartCoroutine(base.Perform ());

            foodBase = Instantiate<ProcessDropAndMixBowlFoodBase>();
            foodPanel = Instantiate<ProcessDropAndMixBowlFoodPanel>();
            foreground = Instantiate<ProcessDropAndMixBowlForeground>();
        }

        public Vector3 GetTopCenterPositionFromRoot()
        {
            Vector3 rectPosition = gameObject.GetLocalPositionFromRoot();
            // The x offset is minus half the width, which assumes a pivot on the right. Example:
            // at x 400, width 200, this gives 300.
            return new Vector3(rectPosition.x - rect.sizeDelta.x / 2f, rectPosition.y + rect.sizeDelta.y / 2f, rectPosition.z);
        }

        public Vector3 GetMiddleCenterPositionFromRoot()
        {
            Vector3 rectPosition = gameObject.GetLocalPositionFromRoot();
            // Same x as the top point, at the rect's own y.
            return new Vector3(rectPosition.x - rect.sizeDelta.x / 2f, rectPosition.y, rectPosition.z);
        }

        public void ShowBowlFood()
        {
            foodBase.Show();
            foodPanel.ShowBowlFood();
        }

        public void MixBowlFood()
        {
            foodPanel.MixBowlFood();
        }

        public void ShowMixBowlFood()
        {
            foodPanel.ShowMixBowlFood();
        }

        public void Deactivate()
        {
            // Turns off foreground input so no more mixing can happen once mixing is done.
            foreground.eventReceivable = false;
        }
    }
}
