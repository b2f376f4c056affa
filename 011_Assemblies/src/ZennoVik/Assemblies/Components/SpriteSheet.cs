/*
 * Extends Image with a table of named sprite regions and cuts Sprites out of textureNormal on
 * demand, caching each result. Unity cannot serialize a Dictionary, so the table is flattened into
 * two parallel arrays before serialization and rebuilt from them afterwards. Sprites created here
 * belong to the component and are destroyed with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZennoVik.Assemblies.Components
{
    public class SpriteSheet : Image , ISerializationCallbackReceiver
    {
        #region public const definitions

        public const float DEFAULT_PIXELS_PER_UNIT = 100;

        #endregion

        #region public struct definitions

        /// <summary>
        /// Per-sprite parameters passed unchanged to Sprite.Create; border and pixelsPerUnit act as
        /// defaults that CreateSprite can override.
        /// </summary>
        [Serializable]
        public struct SpriteMetaData
        {
            public Rect rect;

            public Vector2 pivot;

            public float pixelsPerUnit;

            public uint extrude;

            public SpriteMeshType spriteMeshType;

            public Vector4 border;
        }

        #endregion

        #region private variable definitions

        /// <summary>
        /// _names[i] is the key for _spriteMetaDatas[i]; both arrays only carry the dictionary
        /// through serialization.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        private string[] _names;

        [SerializeField]
        [HideInInspector]
        private SpriteMetaData[] _spriteMetaDatas;

        [SerializeField]
        private bool _isHalfSizeTexture;

        /// <summary>
        /// Keyed by sprite name plus border hash; OnDestroy destroys every entry.
        /// </summary>
        private Dictionary<string , Sprite> _cachedSpriteDict = new Dictionary<string , Sprite>();

        private Dictionary<string , SpriteMetaData> _spriteMetaDataMap = new Dictionary<string , SpriteMetaData>();

        #endregion

        #region public variable properties

        public bool isHalfSizeTexture
        {
            get
            {
                return _isHalfSizeTexture;
            }

            set
            {
                if( _isHalfSizeTexture != value )
                {
                    _isHalfSizeTexture = value;
                }
            }
        }

        public Dictionary<string , SpriteMetaData> spriteMetaDataMap
        {
            get
            {
                return _spriteMetaDataMap;
            }

            set
            {
                if( _spriteMetaDataMap != value )
                {
                    _spriteMetaDataMap = value;
                }
            }
        }

        #endregion

        #region public define methods

        public Sprite CreateSprite( string name )
        {
            return CreateSprite( name , Vector4.zero );
        }

        public Sprite CreateSprite( string name , Vector4 border )
        {
            return CreateSprite( name , border , 0 );
        }

        /// <summary>
        /// A pixelsPerUnit of 0 or a zero border selects the value stored in the metadata, and an
        /// unknown name returns null. The cache key holds only the name and the border hash, so a
        /// second call with the same name and border returns the cached sprite even when
        /// pixelsPerUnit differs. A cached sprite whose object or texture has been destroyed is
        /// rebuilt.
        /// </summary>
        public Sprite CreateSprite( string name , Vector4 border , float pixelsPerUnit )
        {
            if( false == spriteMetaDataMap.ContainsKey( name ) )
            {
                return null;
            }

            // For example, name "icon" gives a key made of "icon." followed by the border vector's
            // hash text.
            string cacheKey = StringExtension.Sprintf( "{0}.{1}" , name, border.GetHashCode().ToString() );
            if( _cachedSpriteDict.ContainsKey( cacheKey ) && null != _cachedSpriteDict[cacheKey] && null != _cachedSpriteDict[cacheKey].texture )
            {
                return _cachedSpriteDict[cacheKey];
            }

            SpriteMetaData spriteMetaData = spriteMetaDataMap[name];
            Sprite sprite = Sprite.Create( textureNormal , spriteMetaData.rect , spriteMetaData.pivot , ( 0 == pixelsPerUnit ? spriteMetaData.pixelsPerUnit : pixelsPerUnit ) , spriteMetaData.extrude , spriteMetaData.spriteMeshType , ( Vector4.zero == border ? spriteMetaData.border : border ) );
            if( null == sprite )
            {
                Debug.LogError( "Could not create sprite." );
                return null;
            }

            sprite.name = name;

            _cachedSpriteDict[cacheKey] = sprite;
            return sprite;
        }

        #endregion

        #region public define ISerializationCallbackReceiver

        /// <summary>
        /// Copies the entries in dictionary enumeration order, so index i in both arrays always
        /// refers to the same entry.
        /// </summary>
        public void OnBeforeSerialize()
        {
            _names = new string[spriteMetaDataMap.Count];
            _spriteMetaDatas = new SpriteMetaData[spriteMetaDataMap.Count];

            int i = 0;
            foreach( KeyValuePair<string , SpriteMetaData> metaData in spriteMetaDataMap )
            {
                _names[i] = metaData.Key;
                _spriteMetaDatas[i] = metaData.Value;
                ++i;
            }
        }

        /// <summary>
        /// Adds to the existing map rather than clearing it, so a later duplicate name overwrites
        /// an earlier one; the loop follows _names, so both arrays are expected to have the same
        /// length.
        /// </summary>
        public void OnAfterDeserialize()
        {
            if( null != _names && null != _spriteMetaDatas )
            {
                for( int i = 0 ; i < _names.Length ; ++i )
                {
                    spriteMetaDataMap[_names[i]] = _spriteMetaDatas[i];
                }
            }
        }

        #endregion

        #region public override methods

        public override void OnDestroy()
        {
            base.OnDestroy();
            
            // Destroys each cached sprite; the texture the sprites were cut from is not destroyed
            // here.
            foreach( KeyValuePair<string , Sprite> kv in _cachedSpriteDict )
            {
                Destroy( kv.Value );
            }
            _cachedSpriteDict = null;
        }

        #endregion
    }
}
