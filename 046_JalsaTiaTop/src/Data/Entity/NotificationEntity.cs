/*
 * Single serialized flag recording whether a notification has been shown, read and written through
 * Shown.
 */
using System;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Top.Data.Entity
{
    [Serializable]
    public class NotificationEntity : INotificationEntity
    {
        [UnityEngine.SerializeField]
        bool    shown;
#pragma warning restore 0649

        public bool Shown
        {
            get    => shown;
            set    => shown = value;
        }
    }
}
