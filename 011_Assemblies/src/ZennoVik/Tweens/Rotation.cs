/*
 * Tweens a rotation, given as Euler angles in degrees, on the assembly or, when there is none, on
 * the transform's localRotation. Rotation animates all three angles as a Vector3. RotationX,
 * RotationY and RotationZ animate one float each and rebuild the full angle vector on every
 * update. Each Awake seeds both endpoints with the current angle and routes iTween's values
 * through delegates to the matching update method, which then fires onUpdateCallback.
 */
using System;
using UnityEngine;

namespace ZennoVik.Tweens
{
    [AddComponentMenu("ZennoVik/Tween/Rotation")]
    public class Rotation : Base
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
        /// Runs when the component is added, so the start angles are the ones at that moment;
        /// rotating the object before Run does not update them.
        /// </summary>
        public void Awake()
        {
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Vector3;
            // Without an assembly, the start comes from localRotation.eulerAngles, which Unity
            // reports in 0 to 360. A -90 degree X reads as 270, so tweening from 270 to 0 turns
            // through 270 degrees rather than 90.
            this.from = ( null != this.assembly ) ? this.assembly.rotation : this.gameObject.transform.localRotation.eulerAngles;
            this.to = ( null != this.assembly ) ? this.assembly.rotation : this.gameObject.transform.localRotation.eulerAngles;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenRotation( (Vector3)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenRotation();
            };
        }
        /// <summary>
        /// Writes the whole Vector3 to the assembly if one is present; otherwise converts it into
        /// the transform's localRotation.
        /// </summary>
        public void OnUpdateTweenRotation( Vector3 value )
        {
            if( null != this.assembly )
            {
                this.assembly.rotation = value;
            }
            else
            {
                // Quaternion.Euler takes degrees, the same unit that is read from eulerAngles in
                // Awake.
                this.gameObject.transform.localRotation = Quaternion.Euler( value );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenRotation()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/RotationX")]
    public class RotationX : Base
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
            // Seeds only the X angle; the other two are not stored and are read fresh on each
            // update.
            this.from = ( null != this.assembly ) ? this.assembly.rotation.x : this.gameObject.transform.localRotation.eulerAngles.x;
            this.to = ( null != this.assembly ) ? this.assembly.rotation.x : this.gameObject.transform.localRotation.eulerAngles.x;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenRotationX( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenRotationX();
            };
        }
        public void OnUpdateTweenRotationX( float value )
        {
            // Y and Z always come from the transform's current local rotation, even when the
            // result goes to the assembly, so only X follows the tween value: local angles (0, 30,
            // 45) with value 10 give (10, 30, 45).
            var rot = new Vector3( value, this.gameObject.transform.localRotation.eulerAngles.y, this.gameObject.transform.localRotation.eulerAngles.z );
            if( null != this.assembly )
            {
                this.assembly.rotation = rot;
            }
            else
            {
                this.gameObject.transform.localRotation = Quaternion.Euler( rot );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenRotationX()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/RotationY")]
    public class RotationY : Base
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
            // Seeds only the Y angle, read on the transform path in the same 0 to 360 range as the
            // other axes.
            this.from = ( null != this.assembly ) ? this.assembly.rotation.y : this.gameObject.transform.localRotation.eulerAngles.y;
            this.to = ( null != this.assembly ) ? this.assembly.rotation.y : this.gameObject.transform.localRotation.eulerAngles.y;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenRotationY( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenRotationY();
            };
        }
        public void OnUpdateTweenRotationY( float value )
        {
            // X and Z come from the transform's current local rotation in both branches: local
            // angles (0, 30, 45) with value 90 give (0, 90, 45).
            var rot = new Vector3( this.gameObject.transform.localRotation.eulerAngles.x, value, this.gameObject.transform.localRotation.eulerAngles.z );
            if( null != this.assembly )
            {
                this.assembly.rotation = rot;
            }
            else
            {
                this.gameObject.transform.localRotation = Quaternion.Euler( rot );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenRotationY()
        {
            base.OnCompleteTween();
        }
    }
    [AddComponentMenu("ZennoVik/Tween/RotationZ")]
    public class RotationZ : Base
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
            // Seeds only the Z angle; on the transform path, a current Z of -30 reads as 330.
            this.from = ( null != this.assembly ) ? this.assembly.rotation.z : this.gameObject.transform.localRotation.eulerAngles.z;
            this.to = ( null != this.assembly ) ? this.assembly.rotation.z : this.gameObject.transform.localRotation.eulerAngles.z;
            this.onUpdateITweenCallback = ( value ) =>
            {
                this.OnUpdateTweenRotationZ( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenRotationZ();
            };
        }
        public void OnUpdateTweenRotationZ( float value )
        {
            // X and Y come from the transform's current local rotation in both branches: angles
            // (0, 30, 45) with value 90 give (0, 30, 90).
            var rot = new Vector3( this.gameObject.transform.localRotation.eulerAngles.x, this.gameObject.transform.localRotation.eulerAngles.y, value );
            if( null != this.assembly )
            {
                this.assembly.rotation = rot;
            }
            else
            {
                this.gameObject.transform.localRotation = Quaternion.Euler( rot );
            }
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenRotationZ()
        {
            base.OnCompleteTween();
        }
    }
}
