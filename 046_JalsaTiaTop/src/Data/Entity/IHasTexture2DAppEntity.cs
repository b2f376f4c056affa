/*
 * An app entity that also gives its image as a Texture2D.
 */
using UnityEngine;

namespace JalsaTia.Top.Data.Entity
{
    public interface IHasTexture2DAppEntity : IAppEntity
    {
        Texture2D Image { get; }
    }
}
