/*
 * List of cached pavilion entries, converted between the interface list that callers use and the
 * concrete list that JSON serializes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Top.Data.Entity.LocalCache
{
    public class PavilionsEntity : GenericEntity, IPavilionsEntity
    {
        [UnityEngine.SerializeField]
        List<PavilionEntity>                                                              list             = null;

        public IList<IPavilionEntity> List
        {
            // Returns a new list on each call, so adding or removing items on it leaves the stored
            // list unchanged; a null stored list makes Cast throw ArgumentNullException.
            get    => list.Cast<IPavilionEntity>().ToList();
            // Every item must be a LocalCache PavilionEntity, or ToList throws
            // InvalidCastException while copying.
            set    => list = value.Cast<PavilionEntity>().ToList();
        }

        /// <summary>
        /// Derived from the type name, for example
        /// "JalsaTia/Top/Data/Entity/LocalCache/PavilionsEntity.json" under persistentDataPath.
        /// This differs from the cache path the data store uses.
        /// </summary>
        public static string GeneratePath() =>
            Path.Combine(
                UnityEngine.Application.persistentDataPath,
                string.Format(
                    "{0}.json",
                    typeof(PavilionsEntity)
                        .FullName
                        ?.Replace('.', Path.DirectorySeparatorChar)));
    }
}
