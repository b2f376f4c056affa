/*
 * Bundles an AudioClip and a Sprite as one mutable comment model.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;

namespace Domain.Model
{
    public interface IMasterCommentModel : IModel
    {
        AudioClip Comment { get; set; }
        Sprite Image { get; set; }
    }
}
