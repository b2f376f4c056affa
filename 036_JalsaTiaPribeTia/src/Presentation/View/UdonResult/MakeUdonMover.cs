/*
 * Spawns udon movers under this transform in an endless stream. After a 0.1 s wait it creates one
 * copy of the mover prefab at once and another every 0.7 s, cycling through the sprite list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

namespace JalsaTia.PribeTia.Presentation.View.UdonResult
{
    public class MakeUdonMover : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField]
        private Sprite[] udonImages;
        [SerializeField]
        private GameObject udonMoverObject;
        private readonly float YIELD_TIME = 0.1f;
        private readonly float INTERVAL_TIME = 0.7f;

        private Sprite[] UdonImages
        {
            get { return this.udonImages; }
        }

        private GameObject UdonMoverObject
        {
            get { return this.udonMoverObject; }
        }

        private int SpriteCount { get; set; }

        private IEnumerator Start()
        {
            yield return new WaitForSeconds(YIELD_TIME);
            // DoOnSubscribe creates the first mover immediately, since Interval's first tick only
            // comes after 0.7 s.
            Observable.Interval(TimeSpan.FromSeconds(INTERVAL_TIME))
                .DoOnSubscribe(CreateUdon)
                .Subscribe(_ =>
                {
                    this.CreateUdon();
                })
                .AddTo(this);
        }
        
        private void CreateUdon()
        {
            var obj = Instantiate(this.UdonMoverObject, this.transform);
            var image = obj.GetComponent<Image>();
            // The modulo cycles the sprites. With three sprites the order is 0, 1, 2, 0, 1.
            image.sprite = UdonImages[SpriteCount % UdonImages.Length];
            SpriteCount++;
        }
    }
}
