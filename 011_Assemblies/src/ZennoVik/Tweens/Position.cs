/*
 * Tweens a position on this GameObject's assembly or, when there is none, on the transform's
 * localPosition. Position animates X and Y together as a Vector2, while PositionX and PositionY
 * animate one float each. Each Awake seeds from and to with the current value and wires iTween
 * delegates to an update method, which writes the new value back and then fires onUpdateCallback.
 */
using System;
using UnityEngine;

namespace ZennoVik.Tweens
{
    [AddComponentMenu("ZennoVik/Tween/Position")]
    public class Position : Base
    {
        new public Vector2 from
        {
            get { return this.vector2From; }
            set { this.vector2From = value; }
        }
        new public Vector2 to
        {
            get { return this.vector2To; }
            set { this.vector2To = value; }
        }
        public void Awake()
        {
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Vector2;
            // The Vector2 cast drops the local z. Both endpoints start equal, so to must be set
            // before Run for any motion.
            this.from = ( null != this.assembly ) ? this.assembly.position : (Vector2)this.gameObject.transform.localPosition;
            this.to = ( null != this.assembly ) ? this.assembly.position : (Vector2)this.gameObject.transform.localPosition;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenPosition( (Vector2)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenPosition();
            };
        }
        /// <summary>
        /// Called through the delegate set in Awake on each iTween update; when an assembly is
        /// present, it takes precedence over the transform.
        /// </summary>
        public void OnUpdateTweenPosition( Vector2 value )
        {
            if( null != this.assembly )
            {
                this.assembly.position = value;
            }
            else
            {
                // Vector2 converts to Vector3 with z set to 0, so localPosition (3, 4, 5) given
                // value (1, 2) becomes (1, 2, 0).
                this.gameObject.transform.localPosition = value;
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenPosition()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/PositionX")]
    public class PositionX : Base
    {
        new public float from
        {
            get { return this.floatFrom; }
            set { this.floatFrom = value; }
        }
        new public float to
        {
            get { return this.floatTo; }
            set { this.floatTo = value; }
        }
        public void Awake()
        {
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Float;
            // Reads only X, taken from assembly.position when an assembly exists and from
            // localPosition.x otherwise.
            this.from = ( null != this.assembly ) ? this.assembly.position.x : this.gameObject.transform.localPosition.x;
            this.to = ( null != this.assembly ) ? this.assembly.position.x : this.gameObject.transform.localPosition.x;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenPositionX( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenPositionX();
            };
        }
        public void OnUpdateTweenPositionX( float value )
        {
            if( null != this.assembly )
            {
                // Keeps the current Y and replaces only X: position (3, 4) with value 7 becomes
                // (7, 4).
                this.assembly.position = new Vector2( value, this.assembly.position.y );
            }
            else
            {
                // Rebuilds the vector from the current y and z, so localPosition (3, 4, 5) with
                // value 7 becomes (7, 4, 5).
                this.gameObject.transform.localPosition = new Vector3( value, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenPositionX()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/PositionY")]
    public class PositionY : Base
    {
        new public float from
        {
            get { return this.floatFrom; }
            set { this.floatFrom = value; }
        }
        new public float to
        {
            get { return this.floatTo; }
            set { this.floatTo = value; }
        }
        public void Awake()
        {
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Float;
            // Seeds the Y component the same way PositionX seeds X.
            this.from = ( null != this.assembly ) ? this.assembly.position.y : this.gameObject.transform.localPosition.y;
            this.to = ( null != this.assembly ) ? this.assembly.position.y : this.gameObject.transform.localPosition.y;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenPositionY( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenPositionY();
            };
        }
        public void OnUpdateTweenPositionY( float value )
        {
            if( null != this.assembly )
            {
                // Keeps the current X and replaces only Y: position (3, 4) with value 9 becomes
                // (3, 9).
                this.assembly.position = new Vector2( this.assembly.position.x, value );
            }
            else
            {
                // Local x and z are kept, so (3, 4, 5) with value 9 becomes (3, 9, 5).
                this.gameObject.transform.localPosition = new Vector3( this.gameObject.transform.localPosition.x, value, this.gameObject.transform.localPosition.z );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenPositionY()
        {
            base.OnCompleteTween();
        }
    }
}
