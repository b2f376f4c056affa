/*
 * Animates one smile icon: it is shifted into a row by index and total, plays a sprite animation,
 * and on the first frame its world x is below zero it moves into the container's grid. Grid order
 * follows the count returned by Container.instance.DoSmileAdd.
 */
using System.Collections;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;

namespace Assemblies.Pavilion06.SellResult
{
    public class ImgSmile : Image, IAssemblySprite 
    {
        private const int POSITION_DURATION = 100;
        /// <summary>
        /// いくつ目の笑顔か
        /// </summary>
        public int index = -1;
        /// <summary> 全部でいくつ笑顔があるか </summary>
        public int total = 1;
        /// <summary> 動き始めているか </summary>
        private bool isMoved;
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                if (index == -1)
                {
                    return false;
                }

                // Both branches space icons 100 apart, with the row's middle 100 right of the
                // start and higher indexes further left: total 3 gives 200, 100, 0, and total 4
                // gives 250, 150, 50, -50.
                if (total % 2 == 1) {
                    this.position += new Vector2(POSITION_DURATION * (1 + total / 2 - index), 0);
                }
                else {
                    this.position += new Vector2(POSITION_DURATION * (0.5f + total / 2f - index), 0);
                }
                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            SpriteAnimation.AddComponentTo(this, "icn_smile72_", 2, true, true);
        }

        public void Update()
        {
            if (isMoved == false) {
                if (transform.position.x < 0) {
                    DoMove();
                }
            }
        }

        public void DoMove() {
            // isMoved is set before anything else, so Update never starts a second move.
            isMoved = true;
            int newIndex = Container.instance.DoSmileAdd(this) - 1;
            transform.SetParent(Container.instance.transform);
            // The target is a ten-column grid with cells 150 apart, and the container width
            // cancels out: slot 12 is column 2, row 1, so x = -750 + 300 + 72 = -378 and y sits
            // 394 below the top edge.
            sequence.InitOrLoad("Init")
                .PlaySE("Pavilion06/SellResult/SE_smile")
                .MoveToWithWait(this,
                new Vector3((Container.instance.size.x - 100 * 15) / 2 + (newIndex % 10) * 150 + 72 - Container.instance.size.x/2,
                -1 * (newIndex / 10) * 150 - 72*2 - POSITION_DURATION + Container.instance.size.y / 2, transform.localPosition.z), 0.5f)
                .Run();

        }
    }
}
