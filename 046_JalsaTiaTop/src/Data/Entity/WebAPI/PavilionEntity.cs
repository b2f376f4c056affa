/*
 * A pavilion entry as received from the web API: Unity maps the snake_case fields by name, and
 * image entities for the two URLs are built on first access and then reused.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using System;
using System.IO;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.WebAPI
{
    [Serializable]
    public class PavilionEntity : IPavilionEntity
    {
        [SerializeField] private ProjectName code;
        [SerializeField] private string large_image_url;
        [SerializeField] private string small_image_url;

        ImageEntity smallImageEntity;
        ImageEntity largeImageEntity;

        public ProjectName ProjectName => code;

        /// <summary>
        /// new Uri throws if the URL string is null or not absolute, and since nothing is cached
        /// when it throws, every later read throws again.
        /// </summary>
        public IImageEntity SmallImageEntity => 
            smallImageEntity ?? (smallImageEntity = new ImageEntity() { ImageURI = new Uri(small_image_url) });

        public IImageEntity LargeImageEntity => 
            largeImageEntity ?? (largeImageEntity = new ImageEntity() { ImageURI = new Uri(large_image_url) });

        [Serializable]
        public class ImageEntity : IImageLocatorEntity
        {
            string name;

            /// <summary>
            /// The name is the URI's last path segment without its extension, so a URI ending in
            /// /img/banner.png gives banner.
            /// </summary>
            public string Name =>
                name ?? (name = Path.GetFileNameWithoutExtension(ImageURI.ToString()));

            public Uri ImageURI { get; set; }
        }
    }
}
