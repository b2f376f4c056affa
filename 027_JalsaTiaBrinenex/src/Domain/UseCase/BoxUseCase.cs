/*
 * Produces fresh box models for one page of numbers. Each box starts NUMBER_COUNT_FOR_ONE_BOX
 * numbers after the one before it, and nothing is kept between calls.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class BoxUseCase : ISingletonUseCase
    {
        public IEnumerable<IBoxModel> GetBoxModelList(int page)
        {
            // Page 1 starts at 1 and page 2 at 21; page 0 or below gives a start of zero or less.
            var start = (page - 1) * 20 + 1;
            var result = new List<IBoxModel>();
            for (var i = 0; i < Constants.BOX_COUNT_FOR_ONE_PAGE; i++)
            {
                var boxModel = new DefaultModelFactory<BoxModel>().Create();
                boxModel.StartNumber.Value = start + i * Constants.NUMBER_COUNT_FOR_ONE_BOX;
                result.Add(boxModel);
            }

            return result;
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
