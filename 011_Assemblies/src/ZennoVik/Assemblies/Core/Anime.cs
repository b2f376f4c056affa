/*
 * Rect subclass that hosts SpriteStudio animations. Prepare queues steps that add the mesh
 * renderer and draw manager, check that the manager exists, and load the configured prefab.
 * LoadAnime hands the prefab to ResourceLoader. Playback then goes through Activate, which enables
 * the prefab's entry in animationMap, and Play, which starts the named animation on ssPartsRoot
 * and then prunes other active entries. Pause, Resume and IsFinished act on ssPartsRoot, and
 * ssPartsRoot must be assigned before Activate or Play does anything.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Libraries;
using UnityEngine;

namespace ZennoVik.Assemblies.Core
{
    public class Anime : Rect
    {
        #region public define types

        /// <summary>
        /// Value holder with one factory per field; number is nullable so a Number payload can be
        /// told apart from the others, and the other fields keep their defaults when unset.
        /// </summary>
        public class UserData
        {
            public int? number;

            public UnityEngine.Rect rectangle;

            public Vector2 coordinate;

            public string text;

            public static UserData Number( int number )
            {
                return new UserData {
                    number = number
                };
            }

            public static UserData Rectangle( UnityEngine.Rect rectangle )
            {
                return new UserData {
                    rectangle = rectangle
                };
            }

            public static UserData Coordinate( Vector2 coordinate )
            {
                return new UserData {
                    coordinate = coordinate
                };
            }

            public static UserData Text( string text )
            {
                return new UserData {
                    text = text
                };
            }
        }

        #endregion

        #region public delegate definitions

        public delegate bool DidAnimationAfterFinishDelegate();

        public delegate bool DidAnimationBeforeStartDelegate();

        #endregion

        #region public delegate event properties

        /// <summary>
        /// Both events are raised through the On... methods below; with several handlers only the
        /// last handler's return value is used, and with none the result is true.
        /// </summary>
        public event DidAnimationAfterFinishDelegate didAnimationAfterFinishDelegate;

        public event DidAnimationBeforeStartDelegate didAnimationBeforeStartDelegate;

        #endregion

        #region enum definitions

        [Obfuscation( Exclude = true )]
        public enum ColorBlendMode
        {
            [Obfuscation( Exclude = true )]
            None = 0,

            [Obfuscation( Exclude = true )]
            Mix = 1,

            [Obfuscation( Exclude = true )]
            Add = 2,

            [Obfuscation( Exclude = true )]
            Sub = 3,

            [Obfuscation( Exclude = true )]
            Mutiply = 4,
        }

        #endregion

        #region private variable definitions

        [SerializeField]
        private string _prefabName = string.Empty;

        [SerializeField]
        private string _animationName = string.Empty;

        [SerializeField]
        private int _playCount;

        [SerializeField]
        private float _playSpeed = 1.0f;

        [SerializeField]
        private bool _autoPlayOnLoad = true;

        private Script_SpriteStudio_Root _ssPartsRoot;

        private Script_SpriteStudio_ManagerDraw _ssDrawManagerView;

        /// <summary>
        /// Keyed by prefab name; after Play's cleanup it holds at most the current prefab's entry.
        /// </summary>
        private Dictionary<string, GameObject> _animationMap = new Dictionary<string, GameObject>();

        #endregion

        #region public variable property

        public string prefabName
        {
            get
            {
                return _prefabName;
            }

            set
            {
                if( _prefabName != value )
                {
                    _prefabName = value;
                }
            }
        }

        public string animationName
        {
            get
            {
                return _animationName;
            }

            set
            {
                if( _animationName != value )
                {
                    _animationName = value;
                }
            }
        }

        public int playCount
        {
            get
            {
                return _playCount;
            }

            set
            {
                if( _playCount != value )
                {
                    _playCount = value;
                }
            }
        }

        public float playSpeed
        {
            get
            {
                return _playSpeed;
            }

            set
            {
                if( _playSpeed != value )
                {
                    _playSpeed = value;
                }
            }
        }

        public bool autoPlayOnLoad
        {
            get
            {
                return _autoPlayOnLoad;
            }

            set
            {
                if( _autoPlayOnLoad != value )
                {
                    _autoPlayOnLoad = value;
                }
            }
        }

        public Script_SpriteStudio_Root ssPartsRoot
        {
            get
            {
                return _ssPartsRoot;
            }

            set
            {
                if( _ssPartsRoot != value )
                {
                    _ssPartsRoot = value;
                }
            }
        }

        public Script_SpriteStudio_ManagerDraw ssDrawManagerView
        {
            get
            {
                return _ssDrawManagerView;
            }

            set
            {
                if( _ssDrawManagerView != value )
                {
                    _ssDrawManagerView = value;
                }
            }
        }

        public Dictionary<string, GameObject> animationMap
        {
            get
            {
                return _animationMap;
            }

            set
            {
                if( _animationMap != value )
                {
                    _animationMap = value;
                }
            }
        }

        #endregion

        #region public override methods

        /// <summary>
        /// Appends three steps to onPrepareDelegateList in this order: add the view components,
        /// check that the draw manager exists, then load the configured animation.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            // Viewcomponent追加処理
            onPrepareDelegateList.Add( () => {
                // MeshRenderer、MeshFilter追加
                gameObject.AddComponent<MeshFilter>();
                gameObject.AddComponent<MeshRenderer>();

                // SpriteStudioコンポーネント追加
                _ssDrawManagerView = gameObject.AddComponent<Script_SpriteStudio_ManagerDraw>();
                // The draw manager renders for the root's 2D camera, the same camera RectRaycaster
                // uses for hit tests.
                _ssDrawManagerView.CameraTarget = Root.currentRoot.camera2D;

                return true;
            } );

            // 待避処理
            onPrepareDelegateList.Add( () => {
                // Reports false while the draw manager is missing and true once the first step has
                // created it.
                if( null == _ssDrawManagerView )
                {
                    return false;
                }

                return true;
            } );

            // アニメ読み込み
            onPrepareDelegateList.Add( () => {
                // Loading needs both names; if either is empty this step does nothing and still
                // returns true.
                if( string.IsNullOrEmpty( prefabName ) == false && string.IsNullOrEmpty( animationName ) == false )
                {
                    LoadAnime();
                }

                return true;
            } );
        }

        #endregion

        #region public define methods

        public void LoadAnime()
        {
            LoadAnime( prefabName );
        }

        public void LoadAnime( string prefabName )
        {
            LoadAnime( prefabName, animationName );
        }

        /// <summary>
        /// Empty arguments leave the stored names unchanged. Only a non-empty prefabName triggers a
        /// load, and it first releases one reference on the current resourceInformation.
        /// </summary>
        public void LoadAnime( string prefabName , string animationName )
        {
            if( !string.IsNullOrEmpty( animationName ) )
            {
                this.animationName = animationName;
            }

            if( false == string.IsNullOrEmpty( prefabName ) )
            {
                this.prefabName = prefabName;

                if( null != resourceInformation )
                {
                    ResourceLoader.instance.DecrementReferenceCounter( resourceInformation );
                }
                ResourceLoader.instance.LoadAnime( gameObject , prefabName );
            }
        }

        public void Activate()
        {
            Activate( animationName );
        }

        /// <summary>
        /// Only logs an error while ssPartsRoot is unset, and an empty animationName falls back to
        /// the stored one. animationMap must hold an entry under prefabName, otherwise the indexer
        /// throws KeyNotFoundException; the map is keyed by prefab, not by animation.
        /// </summary>
        public void Activate( string animationName )
        {
            if( null == ssPartsRoot )
            {
                Debug.LogError( "Animation container does not found." );
                return;
            }

            if( string.IsNullOrEmpty( animationName ) )
            {
                animationName = this.animationName;
            }
            this.animationName = animationName;

            animationMap[prefabName].SetActive( true );
        }
        
        public void Play()
        {
            Play( null, null );
        }

        public void Play( string animeName )
        {
            Play( animeName, null );
        }

        public void Play( int playCount )
        {
            Play( null, playCount );
        }

        /// <summary>
        /// A null animeName or playCount falls back to the stored value; for example, Play(3)
        /// activates the current animation and passes 3 as the play count along with playSpeed.
        /// </summary>
        public void Play( string animeName , int? playCount )
        {
            Activate( animeName );
            if( null == ssPartsRoot )
            {
                return;
            }

            // Animationの再生
            if( false == playCount.HasValue )
            {
                playCount = this.playCount;
            }

            OnAnimationBeforeStart( ssPartsRoot , gameObject );

            // The animation is looked up by name in ssPartsRoot; the remaining arguments are the
            // same on every call.
            ssPartsRoot.AnimationPlay( ssPartsRoot.IndexGetAnimation( animationName ) , (int)playCount , -1 ,
                playSpeed , Script_SpriteStudio_Root.PlayStyle.NO_CHANGE , string.Empty , int.MinValue ,
                string.Empty , int.MaxValue );

            // スクリーンに表示されていない不要なアニメをDestroyする
            StartCoroutine( DisableOtherAnime() );
        }

        public void Pause()
        {
            if( null == ssPartsRoot )
            {
                Debug.LogWarning( "Animation has not been played." );
                return;
            }

            ssPartsRoot.AnimationPause( true );
        }

        public void Resume()
        {
            if( null == ssPartsRoot )
            {
                Debug.LogWarning( "Animation has not been played." );
                return;
            }

            ssPartsRoot.AnimationPause( false );
        }

        public bool OnAnimationAfterFinish( Script_SpriteStudio_Root ssRoot , GameObject go )
        {
            bool result = true;

            if( null != didAnimationAfterFinishDelegate )
            {
                result = didAnimationAfterFinishDelegate();
            }

            return result;
        }

        public bool OnAnimationBeforeStart( Script_SpriteStudio_Root ssRoot , GameObject go )
        {
            bool result = true;

            if( null != didAnimationBeforeStartDelegate )
            {
                result = didAnimationBeforeStartDelegate();
            }

            return result;
        }

        /// <summary>
        /// Waits for the end of the frame so the new animation is already active. It then destroys
        /// every other active entry and keeps only the current prefab's entry in the map.
        /// </summary>
        private IEnumerator DisableOtherAnime()
        {
            yield return new WaitForEndOfFrame();

            foreach( KeyValuePair<string,GameObject> kv in animationMap )
            {
                // An entry survives when it is inactive, belongs to the current prefab, or has an
                // object named animationName. The Clear below then drops every survivor except the
                // current prefab from the map without destroying it. Example with prefabName "B",
                // active entries A and B, and inactive C: A is destroyed, only B stays in the map,
                // and C's object remains in the scene.
                if( null != kv.Value && kv.Value.activeSelf && kv.Key != prefabName && kv.Value.name != animationName )
                {
                    Destroy( kv.Value );
                }
            }
            GameObject current;
            animationMap.TryGetValue( prefabName, out current );
            animationMap.Clear();
            if( null != current )
            {
                animationMap[prefabName] = current;
            }
        }

        /// <summary>
        /// Returns false when nothing has been played, when playCount is 0, or when
        /// ssPartsRoot.TimesPlay is 0; otherwise the animation counts as finished when the current
        /// frame equals the end frame. It checks the stored playCount, not a count passed to Play.
        /// </summary>
        public bool IsFinished()
        {
            if( null == ssPartsRoot )
            {
                Debug.LogWarning( "Animation has not been played." );
                return false;
            }

            if( playCount == 0 || ssPartsRoot.TimesPlay == 0 )
            {
                return false;
            }

            return ssPartsRoot.FrameNoEnd == ssPartsRoot.FrameNoNow;
        }

        /// <summary>
        /// Waits one frame at a time until a Renderer exists, which the first Prepare step adds as
        /// a MeshRenderer, then applies the sorting layer and order before running the base
        /// coroutine.
        /// </summary>
        protected override IEnumerator ApplySortingCoroutine()
        {
            while( null == gameObject.GetComponent<Renderer>() )
            {
                yield return null;
            }

            gameObject.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
            gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;

            yield return StartCoroutine( base.ApplySortingCoroutine() );
        }

        /// <summary>
        /// Cleans up only when ssPartsRoot is set: it releases the resource reference, clears every
        /// TableMaterial slot, then destroys both SpriteStudio components and resets the fields.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            if( null != ssPartsRoot )
            {
                ResourceLoader.instance.DecrementReferenceCounter( resourceInformation );

                for( int i=0; i<ssPartsRoot.TableMaterial.Length; ++i )
                {
                    ssPartsRoot.TableMaterial[i] = null;
                }
                Destroy( ssPartsRoot );

                Destroy( ssDrawManagerView );

                ssPartsRoot = null;
                ssDrawManagerView = null;
            }
        }

        #endregion
    }
}
