/*
 * One digit of the smile total, driven by SmileResult; index stays -1 until it is set, and
 * Prepare's delegate returns false until then.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik;

namespace Assemblies.Pavilion06.SellResult
{
    public class SmileCount : Image, IAssemblySprite {
        private int _count;
        public int count { get { return _count; } }

        public int index = -1;

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                if (index == -1)
                {
                    return false;
                }
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }


        /// <summary>
        /// Makes the digit fully opaque and adds one. It returns true as a carry when the digit
        /// wraps from 9 to 0. The image name is the zero-padded digit, so 7 gives
        /// smile_result_no07.
        /// </summary>
        public bool Add() {
            this.alpha = 1;
            bool isOver = false;
            _count++;
            if (_count == 10) {
                isOver = true;
                _count = 0;
            }
            imageName = "smile_result_no{0:D2}".Sprintf(_count);
            return isOver;
        }
    }
}
