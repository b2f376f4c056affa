/*
 * Places one page of app icons according to its index and creates a child icon view for each app
 * in the injected model.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class ZennoVikAppIconBlock : UIBehaviour, IInjectableView<IZennoVikAppIconBlockModel>
    {
        //==================================
        // Variable
        //==================================
        [SerializeField] private ZennoVikAppIcon zennoVikAppIconPrefab = null;


        //==================================
        // Property method
        //==================================
        
        
        private ZennoVikAppIcon ZennoVikAppIconPrefab => this.zennoVikAppIconPrefab;

        private int Index { get; set; }


        //==================================
        // Class method
        //==================================

        public void Inject(IZennoVikAppIconBlockModel model)
        {
            // The index sets the horizontal offset: index 2 with a block width of 300 gives an x
            // of 600.
            this.Index = model.Index;
            // After positioning, the model is cast to ZennoVikAppIconBlockModel to list its apps,
            // so any other IZennoVikAppIconBlockModel throws InvalidCastException.
            this.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.Index * this.gameObject.GetComponent<RectTransform>().rect.width, 0.0f);

            ((ZennoVikAppIconBlockModel)model)
                .ToList()
                .ForEach(x => { this.transform.AddChildView(this.ZennoVikAppIconPrefab, x); });
        }
    }
}
