/*
 * Map background that places vending machines and event points, then turns touch input into a
 * finger position. Perform shuffles the vending-machine positions and switches on as many machines
 * as there are open missions 7 to 9. It spawns event points for open missions below 7 and then
 * hooks the pointer handlers. Pointer down sets Container's dragging flag, and drag events and
 * Update keep Container.fingerPosition in world space. Pointer up clears the flag and asks
 * Container to check event points.
 */
namespace Assemblies.Pavilion05.Map {
  public class BackgroundPanel : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblyRawImage {
    private const float MOVABLE_HEIGHT = 1136f;
    private const float MOVABLE_WIDTH = 960f;
    private UnityEngine.Vector2 lastPosition;
    private UnityEngine.Vector2 calcPosition;

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate () {
        return true;
      });
    }
    public override System.Collections.IEnumerator Perform () {
      yield return base.Perform();
      // 自動販売機をシャッフルして配置
      System.Collections.Generic.List<UnityEngine.Vector2> vendingMachinePositions = Models.Pavilion05.Map.vendingMachineList;
      ZennoVik.CollectionExtension.Shuffle(vendingMachinePositions);
      // The open vending-machine count is the number of missions 7, 8 and 9 in the mission list,
      // minus those that are also cleared. For example, list {2, 7, 9} with cleared {9} gives 1.
      var vendingMachineCount = 0;
      // 稼働状態のお店は全部出す。
      foreach(var missionNo in DAO.Prefs.GameDataPavilion05.GetMissionList()) {
        if (missionNo == 7 || missionNo == 8 || missionNo == 9) {
          vendingMachineCount += 1;
        }
      }
      // クリア状態のお店を減らす。
      foreach(var missionNo in DAO.Prefs.GameDataPavilion05.GetClearedMission()) {
        if (missionNo == 7 || missionNo == 8 || missionNo == 9) {
          vendingMachineCount -= 1;
        }
      }
      // 配置
      foreach (UnityEngine.Vector2 position in vendingMachinePositions) {
        VendingMachine vendingMachine = this.Instantiate<VendingMachine>();
        vendingMachine.position = position; // 位置格納
        // Machines are switched on in list order with indices counting down. With a count of 2,
        // the first gets operationNoIndex 1 and the second 0, and the rest keep their defaults. A
        // count of zero or below switches none on.
        if (vendingMachineCount > 0) {
          vendingMachine.isOperationMode = true;
          vendingMachine.operationNoIndex = vendingMachineCount - 1;
          vendingMachineCount -= 1;
        }
      }

      foreach(var missionNo in DAO.Prefs.GameDataPavilion05.GetMissionList()) {
        if (missionNo < 7) { // お店
          var arrEvent = Models.Pavilion05.Map.eventPositionList[(Models.Pavilion05.Map.MissionNo)missionNo];
          foreach (var eventPosition in arrEvent) {
            // A cleared shop mission gets no event points. Each position entry of an open mission
            // gets its own EventPoint with that entry's collider size, centre and state.
            if(!DAO.Prefs.GameDataPavilion05.GetClearedMission().Contains(missionNo)) {
              EventPoint eventObj = this.Instantiate<EventPoint>();
              eventObj.position = eventPosition.position;
              eventObj.boxCollider.size = eventPosition.colliderSize;
              eventObj.boxCollider.center = eventPosition.colliderCenter;
              eventObj.missionNo = (Models.Pavilion05.Map.MissionNo)missionNo;
              eventObj.state = eventPosition.state;
            }
          }
        }
      }
      this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.Drag, OnDrag); // ドラッグ用。
      this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown); // 指を置いたとき。
      this.AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerUp, OnPointerUp); // 指を離したとき。
    }

    private void OnPointerUp (UnityEngine.EventSystems.PointerEventData eventData) {
      Container.instance.nowDragging = false;
      // CheckEventPoint runs once per release, after the dragging flag has been cleared.
      Container.instance.CheckEventPoint();
    }

    public void Update () {
      if (Container.instance.nowDragging && !Container.instance.isCleared) {
        // The mouse position is read every frame rather than from event data, so the finger
        // position keeps following even without Drag events. The Vector3 from ScreenToWorldPoint
        // keeps only x and y, and tracking stops once Container reports the map cleared.
        this.lastPosition = Root.instance.camera2D.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        Container.instance.fingerPosition = lastPosition;
      }
    }

    private void OnPointerDown (UnityEngine.EventSystems.PointerEventData eventData) {
      Container.instance.nowDragging = true;
      this.lastPosition = Root.instance.camera2D.ScreenToWorldPoint(eventData.position);
      Container.instance.fingerPosition = lastPosition;
    }

    private void OnDrag (UnityEngine.EventSystems.PointerEventData eventData) {
      // Drag events that arrive while the flag is false change nothing.
      if (Container.instance.nowDragging) {
        this.lastPosition = Root.instance.camera2D.ScreenToWorldPoint(eventData.position);
        Container.instance.fingerPosition = lastPosition;
      }
    }
  }
}
