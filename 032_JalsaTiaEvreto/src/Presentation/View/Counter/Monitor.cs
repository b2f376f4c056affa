/*
 * Shows the destination on the counter monitor by copying the sprite and color from the
 * presenter's destination model onto two Image components in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Presentation.View.Counter
{

    /// <summary>
    /// モニター
    /// </summary>
    public class Monitor : MonoBehaviour, IView
    {
        // ----------------------------
        // フィールド
        // ----------------------------

        [SerializeField] GameObject image;

        [SerializeField] GameObject color;

        // ----------------------------
        // プロパティ
        // ----------------------------

        public GameObject DestinationName {get{ return image;}}

        public GameObject DestinationColor {get{return color;}}

        // ----------------------------
        // メソッド
        // ----------------------------

        private void Start()
        {
            // Both serialized objects must carry an Image. The model is read only once, so later
            // changes to the destination are not reflected.
            var destinationModel = this.GetPresenter().GetDestinationModel();
            this.DestinationName.GetComponent<Image>().sprite = destinationModel.Image;
            this.DestinationColor.GetComponent<Image>().color = destinationModel.Color;
        }
    }
}
