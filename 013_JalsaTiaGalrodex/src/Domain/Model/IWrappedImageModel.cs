/*
 * Contract exposing a single Image sprite.
 */
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IWrappedImageModel : CAFU.Core.Domain.Model.IModel
	{
        Sprite Image { get; }
    }
}
