/*
 * Returns the IDigitModel for a given integer digit.
 */
using CAFU.Core.Domain.UseCase;
using UnityEngine;
using Domain.Model;

namespace Domain.UseCase
{
    public interface IDigitUseCase : IUseCase
    {
        IDigitModel GetDigitModel(int digit);
    }
}
