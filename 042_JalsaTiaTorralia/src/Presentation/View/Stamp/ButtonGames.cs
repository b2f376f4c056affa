/*
 * Builds the game selection menu at start-up by adding one button child view for each game level
 * and difficulty pair, each bound to a model that the Stamp presenter supplies.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Presentation.Presenter.Component;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  /// <summary>
  /// ゲームメニューボタン
  /// </summary>
  public class ButtonGames : UIBehaviour, IView
  {
    /// <summary>ゲームボタンのプレハブ</summary>
    [SerializeField]
    private GameObject buttonPrefab = default;

    /// <summary>ゲームのボタンプレハブ</summary>
    private GameObject ButtonPrefab => buttonPrefab;

    protected override void Start()
    {
      base.Start();

      AddGameButtons();
    }

    /// <summary>
    /// ゲームのボタン制御
    /// </summary>
    private void AddGameButtons()
    {
      // Enum.GetValues returns the GameLevel members in ascending value order, so the buttons are
      // added grouped by level.
      foreach (GameLevel gameLevel in Enum.GetValues(typeof(GameLevel)))
      {
        // The bound is inclusive: if MAX_DIFFICULTY_LEVEL were 2, difficulties 0, 1 and 2 would
        // give three buttons per level.
        for (int i = 0; i <= Constants.MAX_DIFFICULTY_LEVEL; i++)
        {
          IButtonGameModel model = this.GetPresenter().GetButtonMenuGameModel(gameLevel, i);

          transform.AddChildView<ButtonGame, IButtonGameModel>(ButtonPrefab, model);
        }
      }
    }
  }
}
