/*
 * Holds a pavilion's project name and its small and large images as texture assets set in the
 * Unity inspector, and exposes them through the same pavilion interfaces as the web API entity.
 */
using CAFU.Core.Data.Entity;
using CAFU.Generics.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    [System.Serializable]
    public class PavilionEntity : ScriptableObjectGenericEntity, IPavilionEntity
    {
        [SerializeField] private ProjectName projectName;
        [SerializeField] private ImageEntity smallImageEntity;
        [SerializeField] private ImageEntity largeImageEntity;

        public ProjectName ProjectName => 
            projectName;
        
        public IImageEntity SmallImageEntity => 
            smallImageEntity;
        
        public IImageEntity LargeImageEntity => 
            largeImageEntity;
        
        [System.Serializable]
        public struct ImageEntity : IImageSubstanceEntity
        {
            string name;

            [SerializeField] 
            private Texture2D image;
            
            /// <summary>
            /// The name is taken lazily from the texture's own name; with no texture it stays null
            /// and is looked up again on the next read.
            /// </summary>
            public string Name => 
                name ?? (name = Image != null ? Image.name : null);

            public Texture2D Image => 
                image;
        }
    }
}
