/*
 * Shows one house that accepts dragged gas tanks, asks the presenter whether a tank fits, and
 * answers with an image swap or an animation. Inject supplies the house model and its hollow
 * image. Start subscribes to drops and to the presenter's correct-tank stream for this model. A
 * drop first renders a fresh random avatar, then passes a correct tank to the presenter's
 * DroppedGasTank. The switch to the correct image, the gas marker, the correct count and the
 * correct animation happen only when the presenter's observable fires for this model.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Avatar.Application.Enumerate;
using JalsaTia.Common.Avatar.Domain.Filter;
using JalsaTia.Common.Avatar.Domain.Filter.Generator;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityAvatarPartsPoolModel = JalsaTia.Common.Avatar.Domain.Model.AvatarPartsPoolModel;
using UnityAvatarModel = JalsaTia.Common.Avatar.Domain.Model.AvatarModel;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
	[RequireComponent( typeof( Image ) )]
	public class House : UIBehaviour, IInjectableView<IHouseModel>
	{
		#region Constants

		/// <summary>
		/// Trigger ids are hashed once so that each SetTrigger call skips hashing the string; the
		/// strings must match the Animator's trigger parameter names exactly.
		/// </summary>
		private static readonly int CorrectAnimationHash = Animator.StringToHash( "Correct" );
		private static readonly int IncorrectAnimationHash = Animator.StringToHash( "InCorrect" );

		#endregion
		
        #region Private Variables
		
		[SerializeField]
        private GameObject gasOneImage;
		[SerializeField]
		private SimpleAvatarRenderer AvatarRenderer;
		
		#endregion
		
        #region Private Poperties
        
        private Animator Animator { get; set; }
		private GameObject GasOneImage => gasOneImage;
		private Image HouseImage { get; set; }
        private IHouseModel HouseModel { get; set; }

		#endregion
		
        #region Public Methods

        /// <summary>
        /// Reads HouseImage, so it relies on Awake having run first; SetNativeSize resizes the rect
        /// to the new sprite's pixel size.
        /// </summary>
        public void Inject( IHouseModel model )
        {
	        HouseModel = model;
	        HouseImage.sprite = HouseModel.HouseHollowImage;
	        HouseImage.SetNativeSize();
        }
        
        #endregion
        
        #region MonoBehaviour

        protected override void Awake()
        {
	        base.Awake();

	        HouseImage = GetComponent<Image>();
	        Animator = GetComponent<Animator>();
        }

        protected override void Start()
        { 
	        base.Start();
	        this.OnDropAsObservable().Subscribe( OnDrop ).AddTo( this );
	        
	        // set image when correct
	        this.GetPresenter().OnDragCorrectGasTankAsObservable( HouseModel )
		        .Subscribe( _ =>
		        {
			        // Turning off raycasts stops a solved house from receiving further drops.
			        HouseImage.raycastTarget = false;
			        HouseImage.sprite = HouseModel.HouseCorrectImage;
			        HouseImage.SetNativeSize();
			        GasOneImage.SetActive( true );
			        this.GetPresenter().IncreaseCountHouseCorrect();
			        Animator.SetTrigger( CorrectAnimationHash );
		        } )
		        .AddTo( this );
        }

        private void OnDrop( PointerEventData pointer )
        {
	        // A new random avatar is rendered on every drop, before the tank check, so a non-tank
	        // drop or a wrong tank also changes it.
	        RenderAvatar();
	        var dragObject = pointer.pointerDrag.gameObject;
	        var gasTank = dragObject.GetComponent<GasTank>();
	        if ( gasTank == null )
	        {
		        return;
	        }

	        if ( IsCorrect( gasTank.GasTankType ) )
	        {
		        this.GetPresenter().DroppedGasTank( HouseModel );
	        }
	        else
	        {
		        InCorrect();
	        }
        }

        private bool IsCorrect( GasTankType gasTankType )
        {
	        return this.GetPresenter().IsCorrect( gasTankType, HouseModel );
        }

        private void InCorrect()
        {
	        Animator.SetTrigger( IncorrectAnimationHash );
        }

        private void RenderAvatar()
        {
	        // create AvatarModel
	        var avatarParts = this.GetPresenter<IAvatarPartsPresenter>().GetAvatarParts();
	        // The parts pass through the pose, gender, body, face and hair filters in this order,
	        // then Randomize and Assembly produce the model rendered below with a smiling face.
	        var model = avatarParts
		        .Filter( new PoseFilter( PoseType.Normal ) )
		        .Filter( new GenderFilter() )
		        .Filter( new BodyFilterGenerator() )
		        .Filter( new FaceFilterGenerator() )
		        .Filter( new HairFilterGenerator() )
		        .Randomize()
		        .Assembly();

	        // render
	        AvatarRenderer.Render( model, FaceType.Smile );
        }
        #endregion
    }
}
