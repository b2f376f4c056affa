/*
 * Shows the ziploc item count on the result screen and logs it as a score event.
 */
using JalsaTia.Galrodex.Presentation.View.Common;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Galrodex.Utility;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.ZiplocResult
{
    public class ItemCounter : Counter
	{
        /// <summary>
        /// Hides Counter's Start with new and calls it first, keeping the base setup before the
        /// count is shown.
        /// </summary>
        protected new void Start()
        {
            base.Start();

            var count = this.GetPresenter().GetCount();

            FirebaseAnalytics.Instance.LogEventScore("ziploc_result", count);

            ShowCount(count);
        }
	}
}
