/*
 * Attaches a banner model to one display slot, with a reactive relative index and a moved amount;
 * it keeps the caller's property instances, so both sides observe and change the same values.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    public class PavilionBannerInformationModel : IPavilionBannerInformationModel
    {
        public PavilionBannerInformationModel (IPavilionBannerModel pavilionBannerModel, ReactiveProperty<int> relativeIndex, ReactiveProperty<float> movedQuantity)
        {
            PavilionBannerModel = pavilionBannerModel;
            RelativeIndex = relativeIndex;
            MovedQuantity = movedQuantity;
        }
        
        public IPavilionBannerModel PavilionBannerModel { get; }
        public ReactiveProperty<int> RelativeIndex { get; }
        public ReactiveProperty<float> MovedQuantity { get; }
    }
}
