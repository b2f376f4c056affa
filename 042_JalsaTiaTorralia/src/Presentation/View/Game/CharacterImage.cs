/*
 * Sets its Image's sprite once at Start to the sprite the game presenter returns for the
 * serialized character state. Each instance therefore shows one fixed state, and changing the
 * state field after Start has no effect.
 */
namespace JalsaTia.Torralia.Presentation.View.Game
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Application.Enumerate;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    [RequireComponent(typeof(Image))]
    public class CharacterImage : UIBehaviour, IView
    {
        [SerializeField]
        CharacterState state;

        CharacterState State => state;

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        void Initialize()
        {
            GetComponent<Image>().sprite = this.GetPresenter().GetCharacterSprite(State);
        }
    }
}
