/*
 * Shows the level plate image on the stamp list screen by taking its sprite from the presenter
 * once, at start; RequireComponent keeps the Image present.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.StampList
{
  [RequireComponent(typeof(Image))]
  public class PlateLevel : UIBehaviour, IView
  {
    protected override void Start()
    {
      base.Start();

      Initialize();
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Initialize()
    {
      this.GetComponent<Image>().sprite = this.GetPresenter().GetPlateLevelSprite();
    }
  }
}
