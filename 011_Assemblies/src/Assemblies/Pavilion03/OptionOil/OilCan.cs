/*
 * Shows one selectable oil can whose sprite and horizontal slot both come from its index, and
 * passes a press on it to Container.instance.SelectedNewOil with that index. The index must be set
 * before the queued prepare step can succeed. Perform then attaches the pointer-down handler, and
 * Activate or Deactivate toggle whether presses are received.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion03.OptionOil
{
    public class OilCan : Image, IAssemblySprite
    {
        #region Variables
        /// <summary>
        /// -1 marks a can with no index yet; OilCans assigns 0, 1 and 2 right after creating each
        /// can.
        /// </summary>
        private int _index = -1;
        #endregion

        #region Constructor
        public OilCan() {}
        #endregion

        #region Properties
        public int index
        {
            get { return this._index; }
            set
            {
                if (this._index != value)
                {
                    this._index = value;
                }
            }
        }
        #endregion

        #region Implementations

        #region Base
        public override void Prepare()
        {
            base.Prepare();

            this.onPrepareDelegateList.Add(() =>
            {
                // Reports false while the index is still unassigned, so the name and position are
                // never worked out from -1.
                if (this.index == -1)
                    return false;

                // With the D2 pattern and the +1 offset, index 0 gives oil_01 and index 2 gives
                // oil_03.
                this.imageName = "oil_{0:D2}".Sprintf(this.index + 1);

                // Spaces the cans 600 units apart around the centre: index 0 gives x -600, index 1
                // gives 0 and index 2 gives 600.
                this.position = new Vector2(-600f + (600 * this.index), 0);

                return true;
            });
        }
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            this.AddEventHandler(EventTriggerType.PointerDown, this.OnPointerDown);
        }
        #endregion

        #region Helpers
        public void Activate()
        {
            this.eventReceivable = true;
        }
        public void Deactivate()
        {
            this.eventReceivable = false;
        }
        #endregion

        #region Events
        private void OnPointerDown(PointerEventData eventData)
        {
            Container.instance.SelectedNewOil(this.index);
        }
        #endregion
        #endregion
    }
}
