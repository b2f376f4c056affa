/*
 * Entity exposing a single Shown flag for a notification.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity
{
    public interface INotificationEntity : IEntity
    {
        bool Shown { get; }
    }
}
