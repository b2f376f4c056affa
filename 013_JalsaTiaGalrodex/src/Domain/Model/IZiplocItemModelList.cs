/*
 * Serves item models grouped by ZiplocItemType, returning a list for the type asked for, and
 * offers its own Clear.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using JalsaTia.Galrodex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
    public interface IZiplocItemModelList : IModel
    {
        IList<IZiplocItemModel> GetZiplocModel(ZiplocItemType itemType);
        void Clear();
    }
}
