/*
 * Frame image of the banner. Its preparation always succeeds. After base.Perform, it creates one
 * AdvertiseImage as its child.
 */
using System.Collections;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.Menu;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Utilities;

using I18N = ZennoVik.Libraries.I18N;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
    /// <summary>
    /// アドベンチャーエアシップ広告の枠の主幹クラス
    /// </summary>
    public class AdvertiseFrame : Image, IAssemblySprite
    {
        public AdvertiseFrame() : base() { }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            // The child is created only after the frame itself has been built.
            Instantiate<AdvertiseImage>();
        }

    }

}
