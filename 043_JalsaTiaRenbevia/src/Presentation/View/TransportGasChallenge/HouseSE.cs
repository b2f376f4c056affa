/*
 * Plays sound effects for the challenge. While the set is not done, it plays a random clip from
 * one list each time the presenter's correct-house count reaches a multiple of
 * countHouseToPlayVoice. It plays a random clip from another list 0.7 seconds after each level
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Presentation.View;
using ExtraLinq;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;
using UnityEngine.Serialization;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	[RequireComponent( typeof( AudioSource ) )]
	public class HouseSE : MonoBehaviour, IView
	{
		#region Constants

		// Delay time of voice when end round
		private const float DELAY_PLAY_VOID = 0.7f; 
		
		#endregion
		
		#region Private Variables

		/// <summary>
		/// Interval for the correct-house voice: a value of 3 plays at counts 3, 6 and 9. It must
		/// be above zero because the filter takes the count modulo this value.
		/// </summary>
		[SerializeField]
		private int countHouseToPlayVoice;
		[SerializeField]
		private List<AudioClip> houseCorrectAudioClips;
		[SerializeField]
		private List<AudioClip> changeLevelAudioClips;

		#endregion

		#region Private Poperties

		private int CountHouseToPlayVoice => countHouseToPlayVoice;
		private AudioSource AudioSource { get; set; }
		private List<AudioClip> HouseCorrectAudioClips => houseCorrectAudioClips;
		private List<AudioClip> ChangeLevelAudioClips => changeLevelAudioClips;

		#endregion
		
		#region MonoBehaviour

		private void Awake()
		{
			AudioSource = GetComponent<AudioSource>();
		}

		private void Start()
		{
			// Play random HouseCorrectAudioClip after several house is correct
			this.GetPresenter().CountHouseCorrectAsObservable()
				.Where( count => count % CountHouseToPlayVoice == 0 && !this.GetPresenter().IsDoneSet() )
				.Subscribe( _ =>
			{
				AudioSource.PlayOneShot( GetRandomAudioClip( HouseCorrectAudioClips ) );
			} ).AddTo( this );

			// Play random ChangeLevelAudioClips after changed level
			this.GetPresenter().OnChangeLevelAsObservable().Delay( TimeSpan.FromSeconds( DELAY_PLAY_VOID ) )
				.Subscribe( _ =>
				{
					AudioSource.PlayOneShot( GetRandomAudioClip( ChangeLevelAudioClips ) );
				} ).AddTo( this );
		}

		private AudioClip GetRandomAudioClip( List<AudioClip> audioClips )
		{
			// A clip is picked by shuffling the list and taking the first item, so the list must
			// not be empty.
			return audioClips.Shuffle().First();
		}

		#endregion
	}
}
