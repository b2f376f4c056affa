/*
 * Debug shortcut that skips the menu for one cake type. Its index sets its position, and on a
 * finger down its cake type decides the target with the same Cake15 rule as the menu. Perform adds
 * a label that holds a link back to this button.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

using UniRx;

namespace Assemblies.Pavilion01.Menu
{
    public class DebugButton : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        /// <summary>
        /// Reactive so the position follows later changes; UniRx's ReactiveProperty sends its
        /// current value on subscribe, so a value set before Prepare still places the button.
        /// </summary>
        public ReactiveProperty<int> rpIndex = new ReactiveProperty<int>();
        public ReactiveProperty<Models.Pavilion01.Enumerates.CakeType> rpCakeType = new ReactiveProperty<Models.Pavilion01.Enumerates.CakeType>();

        public DebugButton()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                rpIndex
                    .Subscribe(x =>
                    {
                        // Stacks buttons 100 units apart starting at y 50: index 2 gives (150,
                        // 250).
                        position = new Vector2(150, 100 * x + 50);
                    });

                this
                    .OnFingerDownAsObservable()
                    .Subscribe(x =>
                    {
                        // Overwrites the model's cake type before switching, so the next Container
                        // reads this type.
                        Models.Pavilion01.Cake.instance.cakeType = rpCakeType.Value;
                        if (Models.Pavilion01.Cake.instance.cakeType == Models.Pavilion01.Enumerates.CakeType.Cake15)
                        {
                            Root.instance.ToggleContainer<Pavilion01.ApplePie01.Container, Container>();
                        }
                        else
                        {
                            Root.instance.ToggleContainer<Pavilion01.Prepare.Container, Container>();
                        }
                    });

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            var debugButtonLabel = Instantiate<DebugButtonLabel>();
            debugButtonLabel.debugButton = this;
        }
    }
}
