using JalsaTia.Common.Advertise.Domain.UseCase;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    /// <summary>
    /// The advertise use case of the movie banner on the title and menu screens.
    /// </summary>
    public interface IBannerMovieAdvertiseUseCase : IAdvertiseUseCase
    {
    }
}
