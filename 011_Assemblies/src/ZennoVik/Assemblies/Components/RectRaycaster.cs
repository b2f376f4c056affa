/*
 * Implements a Unity EventSystems raycaster that hit-tests a registered list of Rect components.
 * The list is kept free of destroyed entries and sorted so that the entry with the greatest
 * CalculateAbsoluteDepth comes first. Raycast reports only the first entry whose
 * IsRaycastLocationValid accepts the pointer position, tested against the 2D camera.
 */
using System.Collections.Generic;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;

using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik.Assemblies.Components
{
    public class RectRaycaster : BaseRaycaster
    {
        #region private variable definitions

        private Camera _eventCamera;

        private List<Rect> _cachedRaycasteeList = new List<Rect>();

        #endregion

        #region public variable properties

        /// <summary>
        /// Taken lazily from the current root's 2D camera and cached once non-null, so it keeps the
        /// first non-null camera it finds.
        /// </summary>
        public override Camera eventCamera
        {
            get
            {
                if( null == _eventCamera )
                {
                    _eventCamera = Root.currentRoot.camera2D;
                }

                return _eventCamera;
            }
        }

        public List<Rect> cachedRaycasteeList
        {
            get
            {
                return _cachedRaycasteeList;
            }

            set
            {
                if( _cachedRaycasteeList != value )
                {
                    _cachedRaycasteeList = value;
                }
            }
        }

        #endregion

        #region public define methods

        public override void Raycast( PointerEventData eventData , List<RaycastResult> resultAppendList )
        {
            foreach( Rect raycastee in _cachedRaycasteeList )
            {
                if( CheckRaycast( raycastee , eventData ) == true )
                {
                    resultAppendList.Add( new RaycastResult {
                        distance = 0 ,
                        gameObject = raycastee.gameObject ,
                        index = 0 ,
                        module = this
                    } );
                    // Stops at the first hit, so at most one result is appended, with distance and
                    // index 0; which of several hits wins depends only on the order set by
                    // SortRaycastee.
                    break;
                }
            }
        }

        public bool CheckRaycast(Rect raycastee, PointerEventData eventData ) 
        {
            return null != raycastee && raycastee.IsRaycastLocationValid( eventData.position , eventCamera );
        }

        /// <summary>
        /// Ignores a Rect that is already registered under the same instance ID; otherwise it drops
        /// destroyed entries, appends the new one and re-sorts the list.
        /// </summary>
        public void AddRaycastee( Rect rect )
        {
            if( ExistsRaycastee( rect ) )
            {
                return;
            }

            CleanRaycastee();

            _cachedRaycasteeList.Add( rect );

            SortRaycastee();
        }

        public void RemoveRaycastee( Rect rect )
        {
            if( ExistsRaycastee( rect ) == false )
            {
                return;
            }

            _cachedRaycasteeList.Remove( rect );
        }

        public void SortRaycastee()
        {
            CleanRaycastee();
            _cachedRaycasteeList.Sort( RaycasteeComparer );
        }

        public bool ExistsRaycastee( Rect rect )
        {
            // Matches by instance ID; a null rect never matches.
            return _cachedRaycasteeList.Exists( (obj) => { return null != obj && null != rect && obj.GetInstanceID() == rect.GetInstanceID(); } );
        }

        #endregion

        #region private define methods

        /// <summary>
        /// Builds a new list instead of editing the old one, so a list obtained earlier from
        /// cachedRaycasteeList no longer reflects later changes; Unity's null check also drops
        /// components whose objects were destroyed.
        /// </summary>
        private void CleanRaycastee()
        {
            List<Rect> aliveList = new List<Rect>();
            foreach( Rect raycastee in _cachedRaycasteeList )
            {
                if( null == raycastee || null == raycastee.gameObject )
                {
                    continue;
                }

                aliveList.Add( raycastee );
            }

            _cachedRaycasteeList = aliveList;
        }

        /// <summary>
        /// Orders by descending absolute depth: x at depth 1 and y at depth 3 returns 1, which puts
        /// y first. Null, destroyed or equal-depth pairs compare as 0, and List.Sort is unstable,
        /// so their relative order can change with each sort.
        /// </summary>
        private int RaycasteeComparer( Rect x , Rect y )
        {
            if( null == x || null == y || null == x.gameObject || null == y.gameObject || x.CalculateAbsoluteDepth() == y.CalculateAbsoluteDepth() )
            {
                return 0;
            }
            else if( x.CalculateAbsoluteDepth() < y.CalculateAbsoluteDepth() )
            {
                return 1;
            }
            
            return -1;
        }

        #endregion
    }
}
