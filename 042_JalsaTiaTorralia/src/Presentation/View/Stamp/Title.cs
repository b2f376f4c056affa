/*
 * Shows the Stamp screen's title image by assigning the presenter's title sprite once, at start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  [RequireComponent(typeof(Image))]
  public class Title : UIBehaviour, IView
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
      // RequireComponent keeps an Image on this object, so this lookup always finds one.
      this.GetComponent<Image>().sprite = this.GetPresenter().GetTitleSprite();
    }
  }
}
