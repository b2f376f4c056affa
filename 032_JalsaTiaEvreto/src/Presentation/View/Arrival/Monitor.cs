/*
 * On Start, fetches the destination model from the arrival presenter and copies its sprite and
 * colour onto two editor-assigned objects. The DestinationName and DestinationColor properties
 * only expose the serialized image and color fields.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Arrival
{
    /// <summary>
    /// モニター
    /// </summary>
    public class Monitor : MonoBehaviour, IView
    {
        #region Properties
        /// <summary>
        /// 目的地の名前
        /// </summary>
        public GameObject DestinationName { get { return image; } }
        /// <summary>
        /// 目的地のカラー
        /// </summary>
        public GameObject DestinationColor { get { return color; } }
        #endregion

        #region EditorFields
        /// <summary>
        /// 画像
        /// </summary>
        [SerializeField]
        private GameObject image = null;
        /// <summary>
        /// カラー
        /// </summary>
        [SerializeField]
        private GameObject color = null;
        #endregion


        #region Events
        /// <summary>
        /// 開始処理を行う
        /// </summary>
        private void Start()
        {
            // 目的地名を表示する
            IDestinationModel DestinationModel = this.GetPresenter().GetDestinationModel();
            // Both serialized objects must carry an Image component. The model comes through
            // Controller.Instance, so the arrival controller must already exist when this Start
            // runs.
            DestinationName.GetComponent<Image>().sprite = DestinationModel.Image;
            // Only the Image tint is set from the model's Color. The sprite for this object is
            // left as assigned in the editor.
            DestinationColor.GetComponent<Image>().color = DestinationModel.Color;
        }
        #endregion
    }
}
