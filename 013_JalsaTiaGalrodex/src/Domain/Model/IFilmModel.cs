/*
 * Contract that returns the film prefab for a given wrap type.
 */
using JalsaTia.Galrodex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IFilmModel : CAFU.Core.Domain.Model.IModel
	{
        GameObject GetFilmPrefab(WrapType wrapType);
	}
}
