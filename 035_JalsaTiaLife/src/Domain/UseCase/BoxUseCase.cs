/*
 * Builds the page of number boxes, giving each box the first number it covers. Boxes hold
 * NUMBER_COUNT_FOR_ONE_BOX numbers each, and a page holds BOX_COUNT_FOR_ONE_PAGE boxes.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    public class BoxUseCase : IBoxUseCase
    {
        public IEnumerable<IBoxModel> GetBoxModelList(int page)
        {
            // Pages count from 1, so page 1 starts at 1. With B boxes per page and N numbers per
            // box, page 2 starts at B*N+1.
            var startNumber = (page - 1) * Constants.BOX_COUNT_FOR_ONE_PAGE * Constants.NUMBER_COUNT_FOR_ONE_BOX + 1;
            var boxModelList = new List<IBoxModel>();
            for (var p = 0; p < Constants.BOX_COUNT_FOR_ONE_PAGE; p++)
            {
                var boxModel = new DefaultModelFactory<BoxModel>().Create();
                // Box p on the page starts N*p after the page start, so the boxes follow one
                // another without gaps.
                boxModel.StartNumber.Value = startNumber + p * Constants.NUMBER_COUNT_FOR_ONE_BOX;
                boxModelList.Add(boxModel);
            }

            return boxModelList;
        }

        public class Factory : DefaultUseCaseFactory<BoxUseCase>
        {
            protected override void Initialize(BoxUseCase instance)
            {
                base.Initialize(instance);
            }
        }
    }
}
