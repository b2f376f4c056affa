/*
 * Sprite image for the banner that gets a looping two-frame animation. After base.Perform, it
 * attaches a SpriteAnimation component that cycles the sprites "airship_01" and "airship_02".
 * Preparation has no conditions and always succeeds.
 */
using System.Collections;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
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
    /// アドベンチャーエアシップのバナー広告の主幹クラス
    /// </summary>
    public class AdvertiseAirship : Image, IAssemblySprite
    {
        public AdvertiseAirship() : base() { }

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

            // The component is added only after base.Perform has finished, so it is attached to a
            // fully built image. The arguments after the sprite names are passed as they are: 2,
            // true and true.
            SpriteAnimation.AddComponentTo
            (
                this,
                new string[]{ "airship_01", "airship_02" },
                2,
                true,
                true
            );
        }

    }

}
