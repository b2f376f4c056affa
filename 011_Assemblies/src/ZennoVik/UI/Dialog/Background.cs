/*
 * Full-screen backdrop image placed behind the dialog. The dialog Container creates it first in
 * its Perform and then sets its color and alpha from its own backgroundColor and backgroundAlpha
 * properties. Its own preparation step always succeeds and has nothing to check.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.Dialog;
using ZennoVik.Files;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;

using I18N = ZennoVik.Libraries.I18N;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Dialog
{
    /// <summary>
    /// Dialog の背景クラス
    /// </summary>
    public class Background : Image, IAssemblyRawImage
    {
        public Background() : base() { }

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
        }

    }

}
