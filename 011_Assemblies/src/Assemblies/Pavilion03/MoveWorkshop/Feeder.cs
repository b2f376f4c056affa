/*
 * Places a feeder sprite at one of three fixed slots picked by its index, and holds preparation
 * back until that index is set from outside. When the index equals the car's position index in the
 * game data, the feeder's sorting order is one lower than it would otherwise be.
 */
using System.Collections;

using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace Assemblies.Pavilion03.MoveWorkshop
{
    /// <summary>
    /// 給油口アセンブリ
    /// </summary>
    public class Feeder : Image, IAssemblySprite
    {
        /// <summary>
        /// -1 means no slot has been chosen yet; the prepare step returns false while it stays
        /// there, the same signal Car uses while its CanvasGroup is still missing.
        /// </summary>
        int _index = -1;

        public Feeder()
        {
        }

        /// <summary>
        /// 表示位置のインデックス
        /// </summary>
        public int index
        {
            get
            {
                return _index;
            }

            set
            {
                if (_index != value)
                {
                    _index = value;
                }
            }        
        }

        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                if (index == -1)
                {
                    return false;
                }

                // Valid indices are 0 to 2; for example, index 1 puts the feeder at (250, -20),
                // while 3 or more falls outside the list.
                position = POSITION_LIST [index];
                if (index == Models.Pavilion03.GameData.instance.carPositionIndex) {
                    sortingOrder--;
                }

                return true;
            });
        }
        
        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        //--------------------

        static readonly Vector2[] POSITION_LIST = new Vector2[]
        {
            new Vector2(250f, 314f),
            new Vector2(250f, -20f),
            new Vector2(250f, -356f)
        };
    }
}
