/*
 * On Start, builds the unlock menu's game buttons. It adds one child ButtonGame for each game
 * level and difficulty, instantiating each from the serialized prefab and injecting a model taken
 * from the presenter.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Presentation.Presenter.Component;

namespace JalsaTia.Torralia.Presentation.View.UnlockMenu
{
    public class ButtonGames : UIBehaviour, IView
    {
        [SerializeField] GameObject menuPrefab = default;
        GameObject MenuPrefab => this.menuPrefab;

        protected override void Start()
        {
            base.Start();
            this.AddGameButtons();
        }

        void AddGameButtons()
        {
            foreach (GameLevel gameLevel in Enum.GetValues(typeof(GameLevel)).Cast<GameLevel>())
            {
                // The bound is inclusive: with a maximum of 2 and three levels, nine buttons are
                // added. All of Easy's difficulties come first.
                for (var difficultyLevel = 0; difficultyLevel <= Constants.MAX_DIFFICULTY_LEVEL; difficultyLevel++)
                {
                    var buttonGameModel = this.GetPresenter()
                        .GetButtonMenuGameModel(gameLevel, difficultyLevel);
                    this.transform.AddChildView<ButtonGame, IButtonGameModel>(this.MenuPrefab, buttonGameModel);
                }
            }
        }
    }
}
