/*
 * Holds the running smile total and shows it as three SmileCount digits. ShowCounts must run
 * before Add, because Add uses the digit fields. Add then carries between the digits and spreads
 * them apart as the number grows.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.SellResult
{
    public class SmileResult : ZennoVik.Assemblies.Core.Rect {
        private SmileCount count1;
        private SmileCount count10;
        private SmileCount count100;

        private int _smileNum;
        public int smileNum { get { return _smileNum; } }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                this.size = Container.instance.size;
                this.position = new Vector2(0, Container.instance.size.y/2 - 100);
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
        }

        public void ShowCounts()
        {
            count1 = Instantiate<SmileCount>();
            count1.index = 0;
            count1.FadeIn(1, EaseType.linear);

            count10 = Instantiate<SmileCount>();
            count10.index = 1;

            count100 = Instantiate<SmileCount>();
            count100.index = 2;

            Instantiate<SmileWord>();
        }

        /// <summary>
        /// The carry ripples upward: ones wraps from 9 to 0 and bumps tens, and so on, so 99
        /// becomes 100 by wrapping both lower digits and setting hundreds to 1. The hundreds carry
        /// is ignored, so above 999 the digits wrap while smileNum keeps rising.
        /// </summary>
        public int Add() {
            _smileNum++;
            if (count1.Add()) {
                if (count10.Add()) {
                    count100.Add();
                }
            }

            // Digits sit 400 apart when there are three places and at ±200 when there are two;
            // below 10 the ones digit keeps its prepared position.
            if (smileNum >= 100) {
                count1.position = new Vector2(400, 100);
                count10.position = new Vector2(0, 100);
                count100.position = new Vector2(-400, 100);
            }
            else if (smileNum >= 10) {
                count1.position = new Vector2(200, 100);
                count10.position = new Vector2(-200, 100);
            }

            return _smileNum;
        }

        public void Show() {
            MoveToY(-300, 1, EaseType.easeOutSine);
            ScaleTo(Vector3.one, 1, EaseType.easeOutBack);
        }
    }
}
