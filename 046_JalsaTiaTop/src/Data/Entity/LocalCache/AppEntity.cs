/*
 * Cached app entry: the identifier and the image URI string are serialized, the name is derived on
 * demand from that URI, and Data is kept only in memory.
 */
using System;
using System.IO;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Top.Data.Entity.LocalCache
{
    [Serializable]
    public class AppEntity : GenericEntity, IHasImageURLAppEntity
    {
        [UnityEngine.SerializeField]
        AppIdentifierEntity appIdentifierEntity = null;

        /// <summary>
        /// Not serialized, so it is null after loading and Name rebuilds it.
        /// </summary>
        string      name     = default;
        [UnityEngine.SerializeField]
        string      imageURI = default;

        public AppEntity()
        {
        }

        public IAppIdentifierEntity AppIdentifierEntity
        {
            get    => appIdentifierEntity;
            // Only the concrete AppIdentifierEntity is accepted; other implementations throw
            // InvalidCastException.
            set    => appIdentifierEntity = (AppIdentifierEntity)value;
        }
        public string Name
        {
            // Caches the URI's file name without its extension on first read; a URI ending in
            // /icons/top.png gives top.
            get    => name ?? (name = Path.GetFileNameWithoutExtension(new Uri(imageURI).ToString()));
            set    => name = value;
        }
        public Uri ImageURI
        {
            // Builds a new Uri on every read; an unset string throws ArgumentNullException and a
            // malformed one throws UriFormatException.
            get    => new Uri(imageURI);
            set    => imageURI = value.ToString();
        }
        public byte[] Data { get; set; }
    }
}
