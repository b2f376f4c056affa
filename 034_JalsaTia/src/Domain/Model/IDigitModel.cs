/*
 * Pairs an integer Number with a Sprite held in SerifImage.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace Domain.Model
{
    public interface IDigitModel : IModel
    {
        int Number { get; set; }
        Sprite SerifImage { get; set; }
    }
}
