/*
 * Keeps one analytics helper per pavilion name. Each helper is created on the first request and
 * reused afterwards, and reports its name through the PavilionName override.
 */
using System.Collections.Generic;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Common.Advertise.Utility
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        /// <summary>
        /// Created on first access through InstanceMap and keyed by pavilion name.
        /// </summary>
        private static Dictionary<string, FirebaseAnalytics> instanceMap;
        private readonly string pavilionName;

        /// <summary>
        /// Leaves pavilionName null. Instances returned by GetInstance are built with the other
        /// constructor instead.
        /// </summary>
        public FirebaseAnalytics()
        {
        }

        public FirebaseAnalytics(string pavilionName) => this.pavilionName = pavilionName;

        private static Dictionary<string, FirebaseAnalytics> InstanceMap
        {
            get
            {
                if (instanceMap == null)
                {
                    instanceMap = new Dictionary<string, FirebaseAnalytics>();
                }

                return instanceMap;
            }
        }

        protected override string PavilionName
        {
            get { return this.pavilionName; }
        }

        /// <summary>
        /// Two calls with the same name return the same instance. A null name throws, because
        /// Dictionary rejects null keys.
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
