/*
 * Spawns stage tilemaps as children and chains presenter events together. A jump made while
 * playing asks the presenter to move the stage by the current jump. A stage move asks the
 * presenter to create the next stage when it reports one is needed. Create-stage events then
 * instantiate the tilemap, so one jump can cascade into a new stage.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UniRx;
using UnityModule;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Presentation.Presenter;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;
using static JalsaTia.Torvivan.Data.Entity.TimelineEntity;

namespace JalsaTia.Torvivan.Presentation.View.JumpCircle
{
    public class StageParent : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        private const float TILE_SIZE = 4.5F;

        private void Start()
        {
            this.GetPresenter().OnCreateStageAsObservable()
                .Subscribe(InstantiateStage)
                .AddTo(this);

            this.GetPresenter().OnJumpAsObservable()
                .Select(_ => this.GetPresenter())
                .Where(presenter => presenter.IsPlayeing())
                .Subscribe(presenter => presenter.MoveStage(presenter.GetCurrentJump()))
                .AddTo(this);

            this.GetPresenter().OnMoveStageAsObservable()
                .Select(_ => this.GetPresenter())
                .Where(presenter => presenter.ShouldCreateStage())
                .Subscribe(presenter => presenter.CreateStageByCurrentScore())
                .AddTo(this);
        }

        private void InstantiateStage(StageEntity stageEntity)
        {
            var currentTileCount = this.GetPresenter().GetCurrentTileCount();
            // This aligns the new stage's right edge with the current tile count. For example, 20
            // tiles and a stage 5 wide give (20 - 5) * 4.5 = 67.5.
            var worldPosition = new Vector3((currentTileCount - stageEntity.Size.x) * TILE_SIZE, 0, 0);
            var tilemap = Instantiate(stageEntity.Tilemap, worldPosition, Quaternion.identity);
            // With worldPositionStays false, the position passed to Instantiate ends up as the
            // local offset under this parent.
            tilemap.transform.SetParent(this.transform, false);
        }
    }
}
