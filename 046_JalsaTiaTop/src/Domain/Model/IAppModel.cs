/*
 * Model of one app: its Index, a Sprite, and the IAppIdentifierEntity taken directly from the data
 * layer.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace JalsaTia.Top.Domain.Model
{
    public interface IAppModel : IModel
    {   
        int Index { get; }
        Sprite Sprite { get; }
        IAppIdentifierEntity AppIdentifierEntity { get; }
    }
}
