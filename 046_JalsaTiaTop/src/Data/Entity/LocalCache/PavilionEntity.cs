/*
 * Cached pavilion entry holding a project name, a small image and a large image. Each image is a
 * struct whose only serialized field is the URI string. Its name and Uri are rebuilt from that
 * string and cached on first use, and its byte data lives only in memory.
 */
using System;
using System.IO;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace JalsaTia.Top.Data.Entity.LocalCache
{
    [Serializable]
    public class PavilionEntity : GenericEntity, IPavilionEntity
    {
        [UnityEngine.SerializeField]
        ProjectName  projectName = default;
        [UnityEngine.SerializeField]
        ImageEntity  smallImageEntity;
        [UnityEngine.SerializeField]
        ImageEntity  largeImageEntity;

        public PavilionEntity()
        {
        }

        public ProjectName ProjectName
        {
            set    => projectName = value;
            get    => projectName;
        }
        public IImageEntity SmallImageEntity
        {
            // The value is unboxed into the struct, so null throws NullReferenceException and any
            // other image type throws InvalidCastException.
            set    => smallImageEntity = (ImageEntity)value;
            // Returns a boxed copy, so setting Data or ImageURI on the result does not change the
            // stored field.
            get    => smallImageEntity;
        }
        public IImageEntity LargeImageEntity
        {
            set    => largeImageEntity = (ImageEntity)value;
            get    => largeImageEntity;
        }

        [Serializable]
        public struct ImageEntity : IImageDataStoredEntity
        {
            [UnityEngine.SerializeField]
            string imageURIString;

            /// <summary>
            /// Neither field is serialized; both are filled lazily from imageURIString.
            /// </summary>
            string   name;
            Uri      imageURI;

            public string Name
            {
                // A URI string ending in /pavilions/stage.png gives the name stage. The cached
                // value stays in whichever copy of the struct was read.
                get    => name ?? (name = Path.GetFileNameWithoutExtension(new Uri(imageURIString).ToString()));
                set    => name = value;
            }
            public Uri ImageURI
            {
                get    => imageURI ?? (imageURI = new Uri(imageURIString));
                set
                {
                    imageURI = value;
                    // Keeps the serialized string in step, so the new URI is what gets saved.
                    imageURIString = value.ToString();
                }
            }
            public byte[] Data { get; set; }
        }
    }
}
