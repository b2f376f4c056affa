/*
 * Asset-backed app entry whose identifier and texture come from serialized fields. Name is a plain
 * auto-property that is not serialized and starts as null.
 */
using System;
using CAFU.Generics.Data.Entity;
using CAFU.Core.Data.Entity;
using UnityEngine;

namespace JalsaTia.Top.Data.Entity.ScriptableObject
{
    [Serializable]
    public class AppEntity : ScriptableObjectGenericEntity, IHasTexture2DAppEntity
    {
        [UnityEngine.SerializeField]
        AppIdentifierEntity appIdentifierEntity = null;

        [UnityEngine.SerializeField]
        Texture2D image = null;
#pragma warning restore 0649

        public string Name { get; set; }

        public IAppIdentifierEntity AppIdentifierEntity => appIdentifierEntity;

        public Texture2D Image => image;
    }
}
