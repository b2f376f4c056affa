/*
 * Shows one board square: when Start runs, it asks the square-map presenter for the model at
 * TilePosition and puts the matching sprite from MasuSprites on its SpriteRenderer. TilePosition
 * and MasuSprites must be set before Start runs, and MapPosition gives the square's world position
 * for pieces that stand on it.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class MapTile : MonoBehaviour, IView
    {

        /// <summary>
        /// マスの位置
        /// </summary>
        public int TilePosition { get; set; }

        /// <summary>
        /// マス系スプライト一覧
        /// </summary>
        public MasuSprites MasuSprites { get; set; }

        public Vector3 MapPosition
        {
            get
            {
                return this.gameObject.transform.position;
            }
        }

        SpriteRenderer SpriteRenderer
        {
            get
            {
                // RequireComponent on the class makes sure the renderer exists, and it is looked
                // up again on each access.
                return GetComponent<SpriteRenderer>();
            }
        }

        void Start()
        {

            // GetMasuModel may return null for a position, and the sprite lookup then falls back
            // to the MasuIconType.Nothing sprite.
            var masuModel = this.GetPresenter<IPlayerMasuMapPresenter>().GetMasuModel(this.TilePosition);

            // 適切なスプライトを設定
            this.SpriteRenderer.sprite = this.MasuSprites.GetSprites(masuModel?.IconType ?? MasuIconType.Nothing);
        }
    }
}
