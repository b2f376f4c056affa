/*
 * A menu use case with terms-of-service, mail and close actions, whose close stream lets observers
 * react to closing.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using System;

    using UniRx;

    using CAFU.Core.Domain.UseCase;

    public interface IMenuUseCase : IUseCase
    {
        IObservable<Unit> OnCloseAsObservable { get; }

        void ShowTermsOfService();

        void SendMail();

        void Close();
    }
}
