/*
 * Creates a new house area under this object each time the presenter reports a level change; the
 * spawned prefab's own components then fill and move it, and the subscription ends when this
 * object is destroyed.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	public class HouseAreaSpawner : MonoBehaviour, IView
	{
        #region Private Variables
		
		[SerializeField] 
		private GameObject houseAreaPrefab;
		
		#endregion
		
        #region Private Poperties
        
        private GameObject HouseAreaPrefab => houseAreaPrefab;

		#endregion
		
        #region MonoBehaviour

		private void Start()
		{
			// spawn new HouseArea
			this.GetPresenter().OnChangeLevelAsObservable().Subscribe( _ => SpawnHouseArea() ).AddTo( this );
		}

		private void SpawnHouseArea()
		{
			Instantiate( HouseAreaPrefab, transform );
		}

        #endregion
    }
}
