/*
 * Declares a use case holding a TurnState that can be read, set and observed as a stream, along
 * with Load, Save and Clear.
 */
#region Namespace
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Repository;
#endregion

namespace JalsaTia.Solbevio.Domain.UseCase
{
    public interface ITurnStateUseCase : IUseCase
    {
        void Load();

        void Save();

        void Clear();

        TurnState TurnState
        {
            get;
            set;
        }

        IObservable<TurnState> TurnStateAsObservable { get; }

    }
}
