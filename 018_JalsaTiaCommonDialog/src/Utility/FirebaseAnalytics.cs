/*
 * Caches one analytics logger per pavilion name, so dialog tap events are tagged with the pavilion
 * that opened the dialog.
 */
using System.Collections.Generic;
using JalsaTia.Common.Dialog.Domain.Enumerates;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Common.Dialog.Utility
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        /// <summary>パビリオン名</summary>
        readonly string pavilionName;

        static Dictionary<string, FirebaseAnalytics> instanceMap;

        static Dictionary<string, FirebaseAnalytics> InstanceMap => instanceMap ?? (instanceMap = new Dictionary<string, FirebaseAnalytics>());

        public FirebaseAnalytics() { }
        public FirebaseAnalytics(string pavilionName)
        {
            this.pavilionName = pavilionName;
        }

        /// <summary>パビリオン名を取得</summary>
        protected override string PavilionName => pavilionName;

        /// <summary>
        /// The first request for a name creates and stores an instance; later requests return that
        /// same one. A null name makes the dictionary throw, which the presenter avoids by checking
        /// for empty first.
        /// </summary>
        public static FirebaseAnalytics GetInstance(string pavilionName)
        {
            if (!InstanceMap.ContainsKey(pavilionName))
            {
                InstanceMap[pavilionName] = new FirebaseAnalytics(pavilionName);
            }

            return InstanceMap[pavilionName];
        }
    }
}
