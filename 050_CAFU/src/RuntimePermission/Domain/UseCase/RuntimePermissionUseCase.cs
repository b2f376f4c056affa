/*
 * Requests a platform user authorization only when it is not already held, and reports afterwards
 * whether it is held.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.RuntimePermission.Domain.UseCase
{
    public interface IRuntimePermissionUseCase : IUseCase
    {
        IObservable<bool> RequestPermission(UserAuthorization userAuthorization);
        bool HasPermission(UserAuthorization userAuthorization);
    }

    /// <summary>Asks the platform for a permission not held yet and answers whether it is held.</summary>
    public class RuntimePermissionUseCase : IRuntimePermissionUseCase
    {
        public IObservable<bool> RequestPermission(UserAuthorization userAuthorization)
        {
            if (HasPermission(userAuthorization))
            {
                // When the permission is already held, this emits true at once without prompting.
                return Observable.Return(true);
            }

            // After the request completes, the result is checked again, so a refused prompt yields
            // false instead of an error.
            return Application.RequestUserAuthorization(userAuthorization).AsAsyncOperationObservable().Select(_ => HasPermission(userAuthorization));
        }

        public bool HasPermission(UserAuthorization userAuthorization)
        {
            return Application.HasUserAuthorization(userAuthorization);
        }

        public class Factory : DefaultUseCaseFactory<RuntimePermissionUseCase>
        {
        }
    }
}
