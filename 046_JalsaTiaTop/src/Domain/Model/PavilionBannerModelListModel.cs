/*
 * Holds every pavilion banner model and a window of nine slot entries kept in a linked list; Next
 * and Previous shift the window by one, dropping an entry at one end and adding the neighbouring
 * banner at the other, with indexes wrapping around the full list.
 * InitializeMovementInformationList has to run first, because it creates the linked list that the
 * other methods use.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    public class PavilionBannerModelListModel : List<IPavilionBannerModel>, IPavilionBannerModelListModel
    {
        const int BannerListCount = 9;
        
        public LinkedList <IPavilionBannerInformationModel> PavilionBannerInformationList { get; private set; }
        
        public PavilionBannerModelListModel(IEnumerable<IPavilionBannerModel> enumerable) => AddRange(enumerable);

        public void InitializeMovementInformationList()
        {
            PavilionBannerInformationList = new LinkedList<IPavilionBannerInformationModel>();
            
            for (var i = 0; i < BannerListCount; i++)
            {
                var pavilionBannerInformationModel = CreatePavilionBannerInformationModel(i, 0);
                
                PavilionBannerInformationList.AddLast(pavilionBannerInformationModel);
            }

            // Floor(4.5m) is 4, so the window shifts four times: the first four entries become the
            // models Count-4 through Count-1 at relative indexes -4 to -1, and the other five
            // still hold model 0 at relative 0.
            for (var i = 0; i < System.Math.Floor(4.5m); i++)
            {
                Next();
            }
        }

        public void RefreshRelativeIndex()
        {
            // Renumbers the window in order from -4, so the nine entries get -4 to 4 with the
            // centre at 0; forcing the notification reaches subscribers even when a value has not
            // changed.
            var index = (int)(System.Math.Floor(4.5m) * -1);
            
            foreach (var pavilionBannerInformationModel in PavilionBannerInformationList)
            {
                pavilionBannerInformationModel.RelativeIndex.SetValueAndForceNotify(index++);
            }
        }

        public IPavilionBannerInformationModel Next()
        {
            PavilionBannerInformationList.RemoveLast();

            return PavilionBannerInformationList.AddFirst
            (
                CreatePavilionBannerInformationModel
                (
                    PavilionBannerInformationList.First.Value.PavilionBannerModel.Index - 1,
                    PavilionBannerInformationList.First.Value.RelativeIndex.Value - 1
                )
            ).Value;
        }

        public IPavilionBannerInformationModel Previous()
        {
            PavilionBannerInformationList.RemoveFirst();

            return PavilionBannerInformationList.AddLast
            (
                CreatePavilionBannerInformationModel
                (
                    PavilionBannerInformationList.Last.Value.PavilionBannerModel.Index + 1,
                    PavilionBannerInformationList.Last.Value.RelativeIndex.Value + 1
                )
            ).Value;
        }

        IPavilionBannerInformationModel CreatePavilionBannerInformationModel(int index, int relativeIndex)
        {
            return new PavilionBannerInformationModel
            (
                // 上記index以外の情報が格納されたListから、indexに一致する要素を取得してくる
                this.Find(x => x.Index == (index + Count) % Count),
                new ReactiveProperty<int>(relativeIndex),
                new ReactiveProperty<float>()
            );
        }
    }
}
