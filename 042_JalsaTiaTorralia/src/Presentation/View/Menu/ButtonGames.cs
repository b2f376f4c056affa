/*
 * Fills this object with one game button per game level and difficulty at Start. For each pair it
 * gets a model from the presenter and adds a child from the menu prefab along with that model.
 */
using System;
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Application;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
  /// <summary>
  /// Button game.
  /// </summary>
  public class ButtonGames : UIBehaviour, IView
  {
    #region Fields
    
    /// <summary>
    /// Prefab instantiated once per button in AddGameButtons; assigned in the inspector.
    /// </summary>
    [ SerializeField ] private GameObject menuPrefab;
    
    #endregion
    
    #region Properties
    
    private GameObject MenuPrefab
    {
      get
      {
        return menuPrefab;
      }
    }           

    #endregion
    
    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();
      AddGameButtons ();
    }                                                                
    #endregion

    #region Private
    
    /// <summary>
    /// GameLevel values form the outer order and difficulty the inner one. The difficulty loop
    /// includes MAX_DIFFICULTY_LEVEL, so with three GameLevel values and a maximum of 2 it adds 3 ×
    /// 3 = 9 children.
    /// </summary>
    private void AddGameButtons ()
    {
      // ゲーム種類ごとに
      foreach ( var gameLevel in Enum.GetValues ( typeof ( GameLevel ) ).Cast< GameLevel > () )
      {
        // かつ各難易度ごとに
        for ( var difficultyLevel = 0; difficultyLevel <= Constants.MAX_DIFFICULTY_LEVEL; ++difficultyLevel )
        {
          // モデルを生成して
          var buttonGameModel = this.GetPresenter ().GetButtonMenuGameModel ( gameLevel, difficultyLevel );
          
          // 中にボタンをInstantiateして配置する
          CAFU.Core.Presentation.View.ViewExtension.AddChildView< ButtonGame, IButtonGameModel > ( transform, MenuPrefab, buttonGameModel );
        }
      }
    }
    
    #endregion
  }
}
