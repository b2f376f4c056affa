/*
 * Shows a light cone and its halo over the current tooth. LightCorn creates its LightHalo in
 * Perform. Show then runs one named sequence: it moves to the slot for the current pattern and
 * tooth, starts the halo pulse, fades in over 4 seconds and fades out over 0.5 seconds. The halo
 * pulse resets to 0.8 scale and full alpha, grows to 1.2 over 1.5 seconds and fades out over 1.5
 * seconds. Hide stops the pulse and clears its alpha.
 */
using static ZennoVik.Assemblies.Base;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Tweens;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion04.Cavity
{
    public class LightCorn : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Indexed as [teethPatternIndex][currentToothIndex]. Each entry sits 200 below the
        /// matching SignFinger throw-lighton entry, for example (-550, 250) here against (-550,
        /// 450) there.
        /// </summary>
        private static readonly Vector2[][] POSITION_LIST =
        {
            new Vector2[]
            {
                new Vector2(-550.0f, 250.0f),
                new Vector2(0.0f, 150.0f),
                new Vector2(620.0f, -200.0f)
            },
            new Vector2[]
            {
                new Vector2(-570.0f, 20.0f),
                new Vector2(220.0f, 150.0f),
                new Vector2(500.0f, 150.0f)
            },
            new Vector2[]
            {
                new Vector2(-750.0f, 150.0f),
                new Vector2(-130.0f, -150.0f),
                new Vector2(570.0f, 50.0f)
            }
        };

        private LightHalo lightHalo;

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            lightHalo = Instantiate<LightHalo>();
        }

        public void Show()
        {
            sequence.Init("ShowLightCorn").Add(() =>
            {
                // Read when this step runs, so the slot follows the tooth index at that moment
                // rather than at the moment Show was called.
                position = POSITION_LIST[Container.instance.teethPatternIndex][Container.instance.currentToothIndex];
                lightHalo.Show();
            }).FadeInWithWait(this, 4.0f, EaseType.easeInOutSine, LoopType.none).FadeOutWithWait(this, 0.5f, EaseType.easeInOutSine, LoopType.none).Run();
        }
    }

    public class LightHalo : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            sequence.InitOrLoad("ShowLightHalo", true, 3).Add(() =>
            {
                // Resetting scale and alpha at the start of each run lets the pulse start again
                // from the same size.
                scale = new Vector3(0.8f, 0.8f, 1.0f);
                alpha = 1.0f;
            }).ScaleTo(this, new Vector3(1.2f, 1.2f, 1.0f), 1.5f, EaseType.easeInOutSine, LoopType.none).FadeOutWithWait(this, 1.5f, EaseType.easeInOutSine, LoopType.none).Run();
        }

        public void Hide()
        {
            // Does nothing when no sequence of this name exists. Otherwise it stops the sequence
            // and makes the halo invisible at once instead of waiting for the fade.
            if (sequence.Exists("ShowLightHalo"))
            {
                sequence.Load("ShowLightHalo", false).StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
