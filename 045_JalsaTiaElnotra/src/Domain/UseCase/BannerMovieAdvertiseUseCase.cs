/*
 * Inherits all its behavior from AdvertiseUseCase, and its Factory adds nothing to the default use
 * case factory.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Translator;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class BannerMovieAdvertiseUseCase : AdvertiseUseCase, IBannerMovieAdvertiseUseCase
    {
        public class Factory : DefaultUseCaseFactory<BannerMovieAdvertiseUseCase>
        {
        }
    }
}
