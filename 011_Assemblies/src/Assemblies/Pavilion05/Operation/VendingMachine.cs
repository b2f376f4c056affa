/*
 * A tappable vending machine image that steps through the Prepare, Operation, Close, Cleaning and
 * Finish modes of the operation game. Taps act only in Prepare mode, which asks the container to
 * open the machine, and in Close mode, which shuts the door and hands over to cleaning; taps in
 * every other mode are ignored. The container drives the artwork through ShowIcons,
 * OpenVendingMachine and PrepareCloseVendingMachine. DoCleaning counts cleaning steps until the
 * limit and then reports completion back to the container.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion05.Operation
{
    public class VendingMachine : Image, IAssemblyRawImage
    {
        private enum Mode
        {
            Prepare,
            Operation,
            Close,
            Cleaning,
            Finish,
        }
        /// <summary>
        /// Number of DoCleaning calls needed before cleaning finishes.
        /// </summary>
        private const int CLEANING_MAX = 100;
        private Mode mode = Mode.Prepare;
        private int cleaningCount = 0;
        /// <summary>
        /// The finger hint is destroyed on each accepted tap and created again by
        /// PrepareCloseVendingMachine for the second tap.
        /// </summary>
        private ImgFinger imgFinger;


        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(OnPrepareVendingMachine);
        }
        private bool OnPrepareVendingMachine()
        {
            return true;
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            imgFinger = Instantiate<ImgFinger>();

            AddEventHandler(UnityEngine.EventSystems.EventTriggerType.PointerDown, OnPointerDown);
        }
        private void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (mode == Mode.Prepare)
            {
                // The mode is changed before anything else, so a second tap no longer matches this
                // branch.
                mode = Mode.Operation;

                UnityEngine.Object.Destroy(imgFinger.gameObject);
                Container.instance.OpenVendingMachine();
            }
            else if (mode == Mode.Close)
            {
                mode = Mode.Cleaning;

                UnityEngine.Object.Destroy(imgFinger.gameObject);
                CloseVendingMachine();
            }
        }

        public void ShowIcons()
        {
            imageSize = new UnityEngine.Vector2(1679f, 1536f);
            imageName = "Pavilion05/Operation/vender_base";
            anchor = Anchor.TopCenter;
            pivot = Pivot.TopCenter;
            position = UnityEngine.Vector2.zero;

            // Creates one insertion slot per entry in the model's list and registers it with the
            // container. An empty list creates no slots.
            foreach (Models.Pavilion05.Entity.Can can in Models.Pavilion05.Operation.instance.insertionSlotList)
            {
                InsertionSlot insertionSlot = Instantiate<InsertionSlot>();
                insertionSlot.canType = can;
                Container.instance.insertionSlotList.Add(insertionSlot);
            }
        }
        public void OpenVendingMachine()
        {
            ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_door_open_gacha");

            imageSize = new UnityEngine.Vector2(1476f, 1208f);
            imageName = "Pavilion05/Operation/vender_open";
            position = new UnityEngine.Vector2(-372f, -100f);
        }
        public void PrepareCloseVendingMachine()
        {
            // Entering Close mode here is what makes the next tap take the closing branch in
            // OnPointerDown.
            mode = Mode.Close;

            imageSize = new UnityEngine.Vector2(1476f, 1208f);
            imageName = "Pavilion05/Operation/vender_open";
            anchor = Anchor.MiddleCenter;
            pivot = Pivot.MiddleCenter;
            position = new UnityEngine.Vector2(-372f, -100f);

            imgFinger = Instantiate<ImgFinger>();
        }
        private void CloseVendingMachine()
        {
            ResourceLoader.instance.PlaySE("Pavilion05/Operation/SE_door_open_gacha");

            imageSize = new UnityEngine.Vector2(744f, 1208f);
            imageName = "Pavilion05/Operation/vender_close";
            position = new UnityEngine.Vector2(0f, -100f);
            Container.instance.PrepareCleaning();
        }
        public void DoCleaning()
        {
            cleaningCount++;

            // The check uses equality, so FinishCleaning is called once, on exactly the 100th
            // call; later calls only keep counting.
            if (cleaningCount == CLEANING_MAX)
            {
                mode = Mode.Finish;

                Container.instance.FinishCleaning();
            }
        }
    }
}
