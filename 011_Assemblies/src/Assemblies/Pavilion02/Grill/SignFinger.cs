/*
 * Finger sign image that runs one short slide animation. Show sets it to 0.8 opacity and starts
 * the "ShowFingerSign" sequence, which moves it from (600, 300) to (350, 300) over one second with
 * a sine ease-in-out. Hide stops that same sequence and makes the image fully transparent.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Containers;
using ZennoVik.Assemblies.Core.Images;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Sprites;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using Models.Main;
using Models.Pavilion02;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assemblies.Pavilion02.Grill
{
    public class SignFinger : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public SignFinger()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            // The only added prepare step returns true at once, so it never holds preparation
            // back.
            onPrepareDelegateList.Add(() => true);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public void Show()
        {
            alpha = 0.8f;
            sequence.InitOrLoad("ShowFingerSign")
                .MoveWithWait(this, new Vector3(600.0f, 300.0f, 0.0f), new Vector3(350.0f, 300.0f, 0.0f), 1.0f, EaseType.easeInOutSine, LoopType.none)
                .Run();
        }

        public void Hide()
        {
            // The Exists check means that a Hide call before any Show loads nothing and leaves
            // alpha unchanged.
            if (sequence.Exists("ShowFingerSign") == true)
            {
                sequence.Load("ShowFingerSign", false).StopImmediately();
                alpha = 0.0f;
            }
        }
    }
}
