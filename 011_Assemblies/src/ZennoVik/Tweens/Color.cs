/*
 * Tweens the color of a Graphic assembly on the same GameObject. Awake checks the assembly type,
 * seeds both endpoints with the current color and wires iTween delegates so that each frame's
 * value is written back to the assembly's color.
 */
using System;
using UnityEngine;
using ZennoVik.Assemblies.Core;

namespace ZennoVik.Tweens
{
    [AddComponentMenu("ZennoVik/Tween/Color")]
    public class Color : ZennoVik.Tweens.Base
    {
        public new UnityEngine.Color from
        {
            get { return this.colorFrom; }
            set
            {
                this.colorFrom = value;
            }
        }
        public new UnityEngine.Color to
        {
            get { return this.colorTo; }
            set
            {
                this.colorTo = value;
            }
        }
        public void Awake()
        {
            // Any other assembly type ends with a warning, and the component is destroyed before
            // ID or callbacks are set.
            if( !( this.assembly is ZennoVik.Assemblies.Core.Graphic ) )
            {
                UnityEngine.Debug.LogWarning( "the Assembly `{0}` is not instance of `ZennoVik.Assemblies.Core.Graphic` or `ZennoVik.Assemblies.Core.Group`.".Sprintf( this.assembly.name ) );
                Destroy( this );
                return;
            }
            this.ID = GetInstanceID().ToString();
            this.valueType = ZennoVik.Tweens.ValueType.Color;
            // Both endpoints start at the current color, so a tween run without assigning to
            // changes nothing.
            this.from = ( assembly as ZennoVik.Assemblies.Core.Graphic ).color;
            this.to = ( assembly as ZennoVik.Assemblies.Core.Graphic ).color;
            this.onUpdateITweenCallback = ( value ) =>
            {
                // iTween passes the value as object; this cast relies on valueType staying Color.
                this.OnUpdateTweenColor( (UnityEngine.Color)value );
            };
            this.onCompleteITweenCallback = () =>
            {
                this.OnCompleteTweenColor();
            };
        }
        public void OnUpdateTweenColor( UnityEngine.Color value )
        {
            ( assembly as ZennoVik.Assemblies.Core.Graphic ).color = value;
            if( null != this.onUpdateCallback )
            {
                this.onUpdateCallback();
            }
        }
        public void OnCompleteTweenColor()
        {
            base.OnCompleteTween();
        }
    }
}
