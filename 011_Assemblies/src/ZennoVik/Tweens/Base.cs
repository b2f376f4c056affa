/*
 * Drives one iTween value tween per component and feeds its values and its completion back to that
 * component. A subclass's Awake sets valueType, the matching protected from/to pair and the
 * delegate callbacks. Run then starts _Run, which waits out delay, packs timing, easing, looping,
 * callbacks, endpoints and ID into a Hashtable and passes it to iTween.ValueTo. When the tween
 * completes, OnCompleteTween runs: it fires the user callback and, for a non-looping tween with
 * destroyOnComplete set, stops the named tween and removes the component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using UnityEngine;

namespace ZennoVik.Tweens
{
    public abstract class Base : MonoBehaviour
    {
        public float duration = 1;
        public EaseType easeType = EaseType.linear;
        /// <summary>
        /// Decides which from/to pair _Run sends to iTween; only the pair matching this value is
        /// sent, and the other protected pairs are ignored.
        /// </summary>
        public ValueType valueType = ValueType.Float;
        public float delay = 0;
        public LoopType loopType = LoopType.none;
        public string onUpdateCallbackName = string.Empty;
        public string onCompleteCallbackName = string.Empty;
        /// <summary>
        /// These hooks get no value: the subclasses fire the update hook after each applied frame,
        /// and OnCompleteTween fires the complete hook at the end.
        /// </summary>
        public OnUpdateCallback onUpdateCallback = null;
        public OnCompleteCallback onCompleteCallback = null;
        /// <summary>
        /// When these delegates are set, they go to iTween directly and the string callback names
        /// are not used.
        /// </summary>
        public iTween.OnUpdateTween onUpdateITweenCallback = null;
        public iTween.OnCompleteTween onCompleteITweenCallback = null;
        public bool destroyOnComplete = true;
        /// <summary>
        /// Becomes the iTween tween name, so StopByID can stop exactly this tween; the subclasses
        /// set it to their instance ID in Awake, which makes it unique per component.
        /// </summary>
        public string ID = null;
        protected float floatFrom = 0;
        protected float floatTo = 0;
        protected UnityEngine.Color colorFrom;
        protected UnityEngine.Color colorTo;
        protected Vector3 vector3From = Vector3.zero;
        protected Vector3 vector3To = Vector3.zero;
        protected Vector2 vector2From = Vector2.zero;
        protected Vector2 vector2To = Vector2.zero;
        protected GameObject go = null;

        /// <summary>
        /// The getter caches lazily: it looks the component up on first use and again whenever the
        /// cache compares equal to null, which for a Unity object also covers a destroyed one.
        /// </summary>
        private ZennoVik.Assemblies.Core.Base _assembly = null;
        public ZennoVik.Assemblies.Core.Base assembly
        {
            get
            {
                if( null == this._assembly )
                {
                    this._assembly = gameObject.GetComponent<ZennoVik.Assemblies.Core.Base>();
                }
                return this._assembly;
            }
            set
            {
                if( this._assembly != value )
                {
                    this._assembly = value;
                }
            }
        }
        public virtual void OnUpdateTweenFloat(float value)
        {

        }
        public virtual void OnUpdateTweenVector3(Vector3 value)
        {

        }
        /// <summary>
        /// Fires the user callback first. Then, only for LoopType.none with destroyOnComplete, it
        /// stops the named tween and destroys this component; a looping tween, or one with
        /// destroyOnComplete false, keeps the component alive.
        /// </summary>
        public virtual void OnCompleteTween()
        {
            if(null != this.onCompleteCallback )
            {
                this.onCompleteCallback();
            }
            if( this.loopType == LoopType.none && true == this.destroyOnComplete )
            {
                // This guard keeps StopByID from throwing when no ID was set; the component is
                // still destroyed either way.
                if( false == string.IsNullOrEmpty(this.ID) )
                {
                    this.StopByID();
                }
                Destroy(this);
            }
        }
        public void StopByID()
        {
            if( string.IsNullOrEmpty(this.ID) )
            {
                throw new ZennoVikException("'ID' property is not set.");
            }
            // Stopping is skipped without error when no assembly is found. The stop targets the
            // assembly's GameObject, which the getter takes from this same GameObject unless
            // assembly was assigned.
            if( null != this.assembly && null != this.assembly.gameObject )
            {
                iTween.StopByName(assembly.gameObject, this.ID);
            }
        }
        public void Run()
        {
            // The coroutine is started by name, so the method must keep the name _Run. With no
            // delay, the code up to ValueTo runs inside this call before it returns.
            this.StartCoroutine("_Run");
        }
        protected string CreateOnUpdateCallbackName()
        {
            if(false == string.IsNullOrEmpty(this.onUpdateCallbackName) )
            {
                return this.onUpdateCallbackName;
            }
            // Default names follow the concrete type: PositionX gives OnUpdateTweenPositionX,
            // which matches its update method, so iTween's name-based dispatch reaches it.
            return "OnUpdateTween" + this.GetType().Name;
        }
        protected string CreateOnCompleteCallbackName()
        {
            if(false == string.IsNullOrEmpty(this.onCompleteCallbackName) )
            {
                return this.onCompleteCallbackName;
            }
            return "OnCompleteTween" + this.GetType().Name;
        }
        protected IEnumerator _Run()
        {
            // A zero or negative delay skips the wait entirely.
            if(0 < this.delay)
            {
                yield return new WaitForSeconds(delay);
            }


            var iTweenHash = new Hashtable();

            iTweenHash.Add("time", this.duration);
            // The enums are cast by numeric value, so each EaseType and LoopType member must keep
            // the same underlying value as its iTween counterpart.
            iTweenHash.Add("easetype", (iTween.EaseType)this.easeType);
            iTweenHash.Add("looptype", (iTween.LoopType)this.loopType);
            if(null != this.onUpdateITweenCallback )
            {
                iTweenHash.Add("onupdate", this.onUpdateITweenCallback);
            }
            else
            {
                iTweenHash.Add("onupdate", this.CreateOnUpdateCallbackName());
            }
            if(null != this.onCompleteITweenCallback )
            {
                iTweenHash.Add("oncomplete", this.onCompleteITweenCallback);
            }
            else
            {
                iTweenHash.Add("oncomplete", this.CreateOnCompleteCallbackName());
            }
            switch( this.valueType )
            {
                case ValueType.Float:
                iTweenHash.Add("from", this.floatFrom);
                iTweenHash.Add("to", this.floatTo);
                break;
                case ValueType.Color:
                iTweenHash.Add("from", this.colorFrom);
                iTweenHash.Add("to", this.colorTo);
                break;
                case ValueType.Vector2:
                iTweenHash.Add("from", this.vector2From);
                iTweenHash.Add("to", this.vector2To);
                break;
                case ValueType.Vector3:
                iTweenHash.Add("from", this.vector3From);
                iTweenHash.Add("to", this.vector3To);
                break;
            }
            // An empty but non-null ID is still added as the name.
            if(null != this.ID )
            {
                iTweenHash.Add("name", this.ID);
            }


            iTween.ValueTo(this.gameObject, iTweenHash);
            yield break;
        }
    }
}
