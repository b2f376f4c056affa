/*
 * Contract for one item: an integer id, its sprite and a Clear operation.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocItemModel : IModel
    {
        int Id { get; }
        Sprite Sprite { get; }
        void Clear();
    }
}
