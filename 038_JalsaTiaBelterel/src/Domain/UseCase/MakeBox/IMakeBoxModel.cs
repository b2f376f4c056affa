/*
 * Declares the read-only model for one make-box entry: its MakeType, a name typed as any enum, an
 * icon sprite and a cosmetic sprite.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Belterel.Application.Enumerate;
using System;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase.MakeBox
{
    public interface IMakeBoxModel : IModel
    {
        MakeType MakeType { get; }
        Enum Name { get; }
        Sprite MakeIconImage { get; }
        Sprite CosmeticsImage { get; }
    }
}
