/*
 * Full-screen loading overlay kept as a static instance. Preparation puts it on sorting layer "P3"
 * with order 1000 and starts it fully transparent. Show starts a named sequence that waits 0.25 s
 * and then fades in. Hide fades it out.
 */
using System.Collections;
using UnityEngine;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.Loading;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;

namespace ZennoVik.UI.Loading
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Assigned in Awake. It holds the most recently woken loading overlay.
        /// </summary>
        private static Container _instance = null;

        public Container() : base() { }
        
        // -------- Public Methods --------

        /// <summary>
        /// インスタンスを返す
        /// </summary>
        public static Container instance { get { return _instance; } }

        //! @brief 初期化処理
        public override void Awake()
        {
            _instance = this;
        }

        //! @brief 事前構築処理
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( () => {
                // The high sorting order draws the overlay above other items on the same layer.
                sortingLayerName = "P3";
                sortingOrder = 1000;
                // The overlay starts invisible, so it shows nothing until Show fades it in.
                alpha = 0;
                return true;
            });
        }

        //! @brief 生成処理
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );
        }

        /// <summary>
        /// ローディング表示を開始
        /// </summary>
        public virtual void Show()
        {
            // The 0.25 s wait means that when Hide follows within that time, the overlay never
            // becomes visible, which avoids a flash on short loads.
            sequence.InitOrLoad( "ShowLoadingContainer" )
                    .Wait( 0.25f )
                    .FadeInWithWait( this, 0.25f, EaseType.easeInOutSine, LoopType.none )
                    .Run();
        }

        /// <summary>
        /// ローディング表示を終了
        /// </summary>
        public virtual void Hide()
        {
            // Fades out over 0.25s with no initial delay, and stops a fade-in still waiting.
            if( sequence.Exists( "ShowLoadingContainer" ) ) sequence.Load( "ShowLoadingContainer" ).StopImmediately();
            sequence.InitOrLoad( "HideLoadingContainer" )
                    .FadeOutWithWait( this, 0.25f, EaseType.easeInOutSine, LoopType.none )
                    .Run();
        }


    }

}
