/*
 * Tweens a bare float, 0 to 1 by default, and hands each value to callback without touching any
 * object. Awake sets the endpoints and wires the iTween delegates. On each update,
 * onUpdateCallback fires first, and then callback receives the value.
 */
using UnityEngine;

namespace ZennoVik.Tweens
{
    public class Value : Base
    {
        public delegate void OnUpdateTweenValueDelegate( float value );
        private OnUpdateTweenValueDelegate _callback = null;
        /// <summary>
        /// Unlike onUpdateCallback, this delegate receives the interpolated value, for example 0.5
        /// at the midpoint of a linear tween.
        /// </summary>
        new public OnUpdateTweenValueDelegate callback
        {
            get { return this._callback; }
            set
            {
                if( this._callback != value )
                {
                    this._callback = value;
                }
            }
        }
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
        private bool _isReverse = false;
        public bool isReverse
        {
            get { return this._isReverse; }
            set
            {
                // Only a change of isReverse resets the endpoints, and it overwrites custom ones.
                // With from 0.2 and to 0.8, setting true gives 1 to 0, and setting false
                // afterwards gives 0 to 1, not the original pair.
                if( this._isReverse != value )
                {
                    this._isReverse = value;
                    if(true == value )
                    {
                        this.from = 1.0f;
                        this.to = 0.0f;
                    }
                    else
                    {
                        this.from = 0.0f;
                        this.to = 1.0f;
                    }
                }
            }
        }
        public void Awake()
        {
            this.ID = GetInstanceID().ToString();
            this.valueType = ValueType.Float;
            this.from = 0.0f;
            this.to = 1.0f;
            this.onUpdateITweenCallback = (value ) =>
            {
                this.OnUpdateTweenValue( (float)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenValue();
            };
        }
        public void OnUpdateTweenValue(float value )
        {
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
            // Either delegate may be null; each one is checked separately.
            if( null != this.callback )
            {
                this.callback( value );
            }
        }
        public void OnCompleteTweenValue()
        {
            base.OnCompleteTween();
        }
    }
}
