/*
 * Singleton that holds a settable index for the card being shown.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using System;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface IShowLalapiCardUseCase :
        ISingletonUseCase
    {
        /// <summary>
        /// ラ・ラピちゃんカード
        /// </summary>
        int Index { get; set; }
    }
}
