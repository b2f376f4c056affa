/*
 * Moves the map camera horizontally to follow players. At start it jumps to the current player's
 * tile, after each turn-change animation it tweens to that player's pin, and while a pin moves it
 * copies the pin's x. Only x changes; y and z keep the camera's own values. The overlay scroller
 * is shown for human players once the Start timeline stops or a pan completes, and hidden when the
 * dice button is pressed. CurrentOrder caches the latest turn so the dice-button pan knows which
 * pin to target.
 */
namespace JalsaTia.Solbevio.Presentation.View.Map
{

  using System;
  using CAFU.Core.Presentation.View;
  using CAFU.Core.Presentation.Presenter;
  using CAFU.Routing.Presentation.Presenter;
  using CAFU.Timeline.Presentation.Presenter;
  using CAFU.TurnBasedStrategy.Presentation.Presenter;
  using JalsaTia.Solbevio.Application.Enumerates;
  using JalsaTia.Solbevio.Presentation.Presenter;
  using UnityEngine;
  using UnityModule.CameraScroller;
  using UniRx;
  using UniRx.Triggers;

  /// <summary>
  /// View
  /// </summary>
  [RequireComponent(typeof(Camera))]
  public class ChaseCamera : MonoBehaviour, IView
  {
    /// <summary>
    /// Pin transforms indexed by player order. Pan reads PinsTrans[playerOrder], so the array needs
    /// an entry for every order it receives.
    /// </summary>
    [SerializeField] Transform[] pinsTrans = default;
    public Transform[] PinsTrans => pinsTrans;
    [SerializeField] OrthographicCameraScroller cameraScroller = default;
    OrthographicCameraScroller CameraScroller => cameraScroller;
    [SerializeField] BoardMap boardMap = default;
    BoardMap BoardMap => boardMap;

    Camera Camera { get; set; }

    /// <summary>
    /// Latest order from CurrentTurnAsObservable, used by the dice-button pan.
    /// </summary>
    int CurrentOrder { get; set; } = -1;

    /// <summary>
    /// The running pan tween. Pan disposes it before starting another, so only one tween writes the
    /// position.
    /// </summary>
    IDisposable TweenStream { get; set; } = Disposable.Empty;

    /// <summary>
    /// Startメソッド
    /// </summary>
    void Start()
    {
      Camera = GetComponent<Camera>();

      CameraScroller.gameObject.SetActive(false);

      this.GetPresenter().StartedAsObservable.Subscribe(_ =>
        {
          OnStarted();
        })
        .AddTo(this);

      // サイコロシーンへ遷移する演出が始まると
      this.GetPresenter().GetPlayableDirector(TimelineName.Map.Start).OnBehaviourStopAsObservable()
        .Where(_ => !this.GetPresenter().GetCurrentPlayer().IsCPU)
        .Subscribe(_ =>
        {
          // オーバーレイビューを有効化
          CameraScroller.gameObject.SetActive(true);
        })
        .AddTo(this);

      // 現在のターンが変わると
      this.GetPresenter<IRoundTurnPresenter>().CurrentTurnAsObservable()
        .Subscribe(playerOrder =>
        {
          CurrentOrder = playerOrder;
        })
        .AddTo(this);

      // ターン切り替え演出終了後にプレイヤーまでパンさせる
      this.GetPresenter().TurnChangeAnimationEndAsObservable
        .Subscribe(playerOrder =>
        {
          Pan(playerOrder, true);
        });

      // ピンの移動中にカメラ追従
      this.GetPresenter().PinMoveAsObservable.Subscribe(pos =>
        {
          // The camera takes the x of each reported pin position, keeping its height and depth, so
          // it follows the pin without a tween.
          Camera.transform.position = new Vector3(pos.x, Camera.transform.position.y, Camera.transform.position.z);
        });
      
      // ターン開始時のカメラ固定をやめる
      this.GetPresenter().PressDiceButtonAsObservable.Subscribe(_ =>
        {
          Pan(CurrentOrder, false);
          CameraScroller.gameObject.SetActive(false);
        })
        .AddTo(this);
    }

    void OnStarted()
    {
      int currentTurn = this.GetPresenter<IRoundTurnPresenter>().RoundTurnUseCase.Model.Turn.Value;

      // 便宜上カメラの位置を現在のプレイヤーのMap位置で固定する
      this.GetPresenter<IPlayerLinearMapPresenter>().GetMapPositionByPlayOrderAsObservable(currentTurn).First()
        .Subscribe(linearPosition =>
        {
          // Only the first reported position is used, so the camera is placed once rather than
          // tracking later moves.
          var pos = BoardMap.GetTile(linearPosition).MapPosition;

          Camera.transform.position = new Vector3(pos.x, Camera.transform.position.y, Camera.transform.position.z);
        })
        .AddTo(this);
    }

    /// <summary>
    /// プレイヤーまでカメラをパンさせる
    /// </summary>
    /// <param name="playerOrder"></param>
    /// <param name="turnStart"></param>
    void Pan(int playerOrder, bool turnStart)
    {
      TweenStream.Dispose();

      var position = PinsTrans[playerOrder].transform.position;

      // The duration is a tenth of the x distance, capped at 2.5. A 10-unit gap gives 1.0, a
      // 40-unit gap gives 2.5, and zero distance gives 0.
      TweenStream = ObservableTween.Tween(Camera.transform.position, new Vector3(position.x, Camera.transform.position.y, Camera.transform.position.z), Mathf.Min(Mathf.Abs(position.x - Camera.transform.position.x) * 0.1f, 2.5f), ObservableTween.EaseType.InOutQuad)
        .Subscribe(pos =>
        {
          Camera.transform.position = pos;
        },
        e =>
        {
          // 今のタイミングで帰るとターンを消費してしまうので無視をする
        },
        () =>
        {
          // The scroller is re-enabled only after the presenter has started, and then only for a
          // human player.
          if (this.GetPresenter().Started)
          {
            CameraScroller.gameObject.SetActive(!this.GetPresenter().GetCurrentPlayer().IsCPU);
          }

          if (turnStart)
          {
            this.GetPresenter().OnTurnStartPanEnd();
          }
        }
      )
        .AddTo(this);
    }
  }
}
