/*
 * Shows and hides a web view page for this screen part. Show sizes the web view, arranges for it
 * to appear only once loading finishes, and then loads a URL built from localized strings. Hide
 * closes the web view. Prepare and Perform add nothing beyond the base steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Calculations;
using ZennoVik.Exceptions;
using ZennoVik.Exceptions.UI.CommonLinks;
using ZennoVik.Libraries;
using ZennoVik.Managers;
using ZennoVik.Utilities;

using I18N = ZennoVik.Libraries.I18N;

namespace ZennoVik.UI.CommonLinks
{
    /// <summary>
    /// CommonLinks の主幹クラス
    /// </summary>
    public class Main : Base
    {
        public Main() : base() { }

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

        /// <summary>
        /// ブラウザの表示を開始
        /// </summary>
        public void Show()
        {
            // The view is 140 units shorter than the current screen and is offset by (0, -70),
            // which is half the height removed.
            WebView.instance.SetDimension( Root.currentRoot.screenDimension - new Vector2( 0f, 140f ), new Vector2( 0f, -70f ) );
            // The handler is set before Load is called, so the view becomes visible only after the
            // page has loaded and not while it is still blank.
            WebView.instance.onLoadComplete = () => { WebView.instance.Show(); };

            WebView.instance.Load
            (
                string.Format
                (
                    "{0}://{1}{2}",
                    I18N.GetString( "webpage_protocol", UnityEngine.Debug.isDebugBuild ? "http" : "https", false, false ),
                    I18N.GetString( "webpage_base_domain", UnityEngine.Debug.isDebugBuild ? "wv.stage.webview.example" : "wv.webview.example", false, false ),
                    I18N.GetString( "webview_uri_more_apps", string.Empty, false, false ).Replace( "{locale}", I18N.currentLocale.ToString() )
                ),
                false
            );

        }

        /// <summary>
        /// ブラウザの表示を終了
        /// </summary>
        public void Hide()
        {
            WebView.instance.Hide( true );
        }

    }

}
