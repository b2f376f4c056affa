/*
 * Banner link of the HamburgPayment type. Open inspects urlFailover. When it contains the custom
 * scheme, Open stores the URL's last path segment under the direct-launch key in PlayerPrefs,
 * saves, and passes the whole URI to PavilionLoader.LoadWithURI. Otherwise it falls back to the
 * base Open.
 */
using System.Collections;
using System.Linq;
using ZennoVik.Assemblies.Core;
using ZennoVik.Assemblies.Core.Rects;
using ZennoVik.Assemblies.Core.Texts;
using ZennoVik.UI.CommonLinks;
using UnityEngine;

namespace Assemblies.Pavilion02.Payment
{
    public class AppLink : ZennoVik.UI.CommonLinks.AppLink
    {
        const string CUSTOM_URL_SCHEMA = "jalsatia://";
        const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";

        public override void Prepare()
        {
            type = Type.HamburgPayment;
            mode = Mode.Banner;

            base.Prepare();
            onPrepareDelegateList.Add(() => true);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        public override void Open()
        {
            if (urlFailover.Contains(CUSTOM_URL_SCHEMA) == true)
            {
                // Split('/').Last() keeps the text after the final slash, so a URL that ends in
                // '/' stores an empty string.
                PlayerPrefs.SetString(PREFS_KEY_DIRECT_LAUNCH, urlFailover.Split('/').Last());
                PlayerPrefs.Save();
                JalsaTia.Legacy.Common.PavilionLoader.LoadWithURI(new System.Uri(urlFailover));
            }
            else
            base.Open();
        }
    }
}
