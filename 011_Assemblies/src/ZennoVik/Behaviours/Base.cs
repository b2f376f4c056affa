/*
 * Base class for behaviours that attach to an assembly's GameObject and expose a one-shot
 * readiness signal. Awake links the assembly found on the same GameObject if none is set yet.
 * Start emits the ready value and completes. Subclasses that override Start chain to base.Start
 * after their own setup, so OnReadyAsObservable fires only once that setup is done. isActive is a
 * plain flag that subclasses check to pause their work.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;

using UniRx;

namespace ZennoVik.Behaviours
{
	//------------------------------------------------------------------------------------------------------------------------------
	public abstract class Base : MonoBehaviour
	{
		//--------------------------------------------------------------------------------------------------------------------------
		private Assemblies.Core.Base _assembly;
		protected bool _isActive = true;
		/// <summary>
		/// A ReplaySubject is used so that subscribers arriving after Start still receive the
		/// single Unit and then the completion.
		/// </summary>
		private ReplaySubject<Unit> _onReadySubject = new ReplaySubject<Unit>();

		protected Base() { }

		public Assemblies.Core.Base assembly
		{
			get
			{
				return _assembly;
			}
			set
			{
				if (_assembly != value)
				{
					_assembly = value;
				}
			}
		}
		public bool isActive
		{
			get
			{
				return _isActive;
			}
			set
			{
				_isActive = value;
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void Awake()
		{
			// Unity runs Awake inside AddComponent, so for components made by an AddComponentTo
			// factory this lookup happens first, and the factory's own assignment then replaces
			// it.
			if (null == _assembly) _assembly = gameObject.GetComponent<ZennoVik.Assemblies.Core.Base>();
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public virtual IEnumerator Start()
		{
			// The value is emitted once and the subject is completed at once, so readiness can
			// never fire twice.
			_onReadySubject.OnNext(Unit.Default);
			_onReadySubject.OnCompleted();
			yield break;
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public IObservable<Unit> OnReadyAsObservable()
		{
			return _onReadySubject.AsObservable();
		}
	}
}
