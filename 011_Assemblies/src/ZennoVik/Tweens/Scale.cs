/*
 * Tweens scale on the assembly or, when there is none, on the transform's localScale. Scale
 * animates all three axes as a Vector3. ScaleX, ScaleY and ScaleZ animate one float each and
 * rebuild the full vector on every update from the transform's current localScale. Each Awake
 * seeds both endpoints with the current value and routes iTween's values through delegates to the
 * matching update method, which writes the result and then fires onUpdateCallback.
 */
using System;
using UnityEngine;

namespace ZennoVik.Tweens
{
    [AddComponentMenu("ZennoVik/Tween/Scale")]
    public class Scale : Base
    {
        new public Vector3 from
        {
            get { return this.vector3From; }
            set { this.vector3From = value; }
        }
        new public Vector3 to
        {
            get { return this.vector3To; }
            set { this.vector3To = value; }
        }
        /// <summary>
        /// Runs when the component is added, so from and to both hold the scale at that moment. If
        /// to is left unchanged, Run keeps the object the same size while still using up duration
        /// and firing callbacks.
        /// </summary>
        public void Awake()
        {
            // The instance ID string becomes the iTween tween name, which StopByID uses to stop
            // only this tween.
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Vector3;
            // When an assembly exists, its scale is used instead of the transform's.
            this.from = ( null != this.assembly ) ? this.assembly.scale : this.gameObject.transform.localScale;
            this.to = ( null != this.assembly ) ? this.assembly.scale : this.gameObject.transform.localScale;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenScale( (Vector3)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenScale();
            };
        }
        /// <summary>
        /// Called on each iTween update through the delegate set in Awake; the full vector replaces
        /// the previous scale.
        /// </summary>
        public void OnUpdateTweenScale( Vector3 value )
        {
            if( null != this.assembly )
            {
                this.assembly.scale = value;
            }
            else
            {
                this.gameObject.transform.localScale = value;
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        /// <summary>
        /// Completion goes through Base.OnCompleteTween, so a non-looping tween with
        /// destroyOnComplete set removes this component.
        /// </summary>
        public void OnCompleteTweenScale()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/ScaleX")]
    public class ScaleX : Base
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
            // Seeds only X; the other axes are read again on each update.
            this.from = ( null != this.assembly ) ? this.assembly.scale.x : this.gameObject.transform.localScale.x;
            this.to = ( null != this.assembly ) ? this.assembly.scale.x : this.gameObject.transform.localScale.x;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenScaleX( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenScaleX();
            };
        }
        public void OnUpdateTweenScaleX( float value )
        {
            // Y and Z come from the transform's localScale in both branches. localScale (2, 3, 1)
            // with value 5 gives (5, 3, 1), which goes to the assembly if one is present, else to
            // the transform.
            var v = new Vector3( value, this.gameObject.transform.localScale.y, this.gameObject.transform.localScale.z );
            if( null != this.assembly )
            {
                this.assembly.scale = v;
            }
            else
            {
                this.gameObject.transform.localScale = v;
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenScaleX()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/ScaleY")]
    public class ScaleY : Base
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
            // Seeds only Y, again preferring the assembly's value.
            this.from = ( null != this.assembly ) ? this.assembly.scale.y : this.gameObject.transform.localScale.y;
            this.to = ( null != this.assembly ) ? this.assembly.scale.y : this.gameObject.transform.localScale.y;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenScaleY( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenScaleY();
            };
        }
        public void OnUpdateTweenScaleY( float value )
        {
            // X and Z come from the transform's localScale in both branches: (2, 3, 1) with value
            // 0.5 gives (2, 0.5, 1).
            var v = new Vector3( this.gameObject.transform.localScale.x, value, this.gameObject.transform.localScale.z );
            if( null != this.assembly )
            {
                this.assembly.scale = v;
            }
            else
            {
                this.gameObject.transform.localScale = v;
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenScaleY()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/ScaleZ")]
    public class ScaleZ : Base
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
            // Seeds only Z, again preferring the assembly's value.
            this.from = ( null != this.assembly ) ? this.assembly.scale.z : this.gameObject.transform.localScale.z;
            this.to = ( null != this.assembly ) ? this.assembly.scale.z : this.gameObject.transform.localScale.z;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenScaleZ( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenScaleZ();
            };
        }
        public void OnUpdateTweenScaleZ( float value )
        {
            // X and Y come from the transform's localScale in both branches: (2, 3, 1) with value
            // 4 gives (2, 3, 4).
            var v = new Vector3( this.gameObject.transform.localScale.x, this.gameObject.transform.localScale.y, value );
            if( null != this.assembly )
            {
                this.assembly.scale = v;
            }
            else
            {
                this.gameObject.transform.localScale = v;
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenScaleZ()
        {
            base.OnCompleteTween();
        }
    }
}
