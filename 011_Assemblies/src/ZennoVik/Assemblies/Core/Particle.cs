/*
 * Places a particle effect loaded by ResourceLoader inside a Rect. The effect is requested by
 * particleName during Prepare, and again whenever the name changes in play mode. The loaded
 * ParticleSystem is held in uParticle, which ApplySortingCoroutine waits on before copying the
 * layer and order to its renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace ZennoVik.Assemblies.Core
{
	public class Particle : Rect
	{
        private ParticleSystem _uParticle = null;

        [SerializeField] private string _particleName = string.Empty;

        public string particleName
        {
            get { return _particleName; }
            set
            {
                if (_particleName != value)
                {
                    _particleName = value;

                    // Outside play mode only the name is stored. In play mode the old resource's
                    // reference count is decreased before the new request replaces it.
                    if (true == Application.isPlaying)
                    {
                        if (null != this.resourceInformation)
                        {
                            ResourceLoader.instance.DecrementReferenceCounter(this.resourceInformation);
                        }

                        this.LoadParticle();
                    }
                }
            }
        }

		public ParticleSystem uParticle
		{
			get { return _uParticle; }
			set { if (this._uParticle != value) { this._uParticle = value; } }
		}

        /// <summary>準備処理.
        /// 
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
                {
                    if (!string.IsNullOrEmpty(this.particleName))
                    {
                        this.LoadParticle();
                    }

                    return true;
                }
            );
        }

		public void LoadParticle()
		{
			if (string.IsNullOrEmpty(particleName))
			{
				return;
			}

			// The previous effect's GameObject is destroyed before the new request; the field
			// itself is not cleared here.
			if (null != this.uParticle)
			{
				GameObject.Destroy(this.uParticle.gameObject);
			}

			ResourceLoader.instance.LoadParticle(this, particleName);
		}
        
        override protected IEnumerator ApplySortingCoroutine()
        {
			// Polls once per frame, so sorting set before the effect has loaded is applied as soon
			// as uParticle is assigned.
			while (null == this.uParticle)
			{
				yield return null;
			}

			this.uParticle.gameObject.GetComponent<Renderer>().sortingLayerName = this.sortingLayerName;
			this.uParticle.gameObject.GetComponent<Renderer>().sortingOrder = this.sortingOrder;
			
			yield break;
        }

        #region Editor

        override public void OnValidate()
        {
            base.OnValidate();

            // Sorting is reapplied on inspector edits only while the component is active and
            // enabled.
            if (this.isActiveAndEnabled)
            { 
                this.ApplySorting();
            }
        }

        #endregion

		override public void OnDestroy()
		{
			base.OnDestroy();

			if (null != this.uParticle)
			{
				// After base.OnDestroy, the renderer's material is destroyed explicitly along with
				// the ParticleSystem component, and the field is cleared.
				GameObject.Destroy(this.uParticle.gameObject.GetComponent<Renderer>().material);
				GameObject.Destroy(this.uParticle);
				this.uParticle = null;
			}
		}
	}
}
