/*
 * Rect holding a promotional banner for the menu. Perform creates an AdvertiseAirship image and
 * then an AdvertiseFrame. Show slides the whole group to x = −150 over one second with an
 * easeOutBack curve.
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
using ZennoVik.Tweens;
using ZennoVik.Utilities;

using I18N = ZennoVik.Libraries.I18N;

namespace ZennoVik.UI.Menu
{
    /// <summary>
    /// ゲーム紹介の主幹クラス
    /// </summary>
    public class Advertise : ZennoVik.Assemblies.Core.Rect
    {
        public Advertise() : base() { }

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

            // The airship is created before the frame.
            Instantiate<AdvertiseAirship>();
            Instantiate<AdvertiseFrame>();
        }

        /// <summary>
        /// ゲーム紹介の表示を開始
        /// </summary>
        public void Show()
        {
            // easeOutBack overshoots −150 slightly before it settles there.
            MoveToX( -150f, 1f, EaseType.easeOutBack, LoopType.none );
        }

    }

}
