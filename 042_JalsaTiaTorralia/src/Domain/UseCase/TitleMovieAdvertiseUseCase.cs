/*
 * Gives the title movie its own advertising use case type, inheriting all behaviour from
 * AdvertiseUseCase.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;

namespace JalsaTia.Torralia.Domain.UseCase {
    public class TitleMovieAdvertiseUseCase : AdvertiseUseCase, ITitleMovieAdvertiseUseCase {

        public class Factory : DefaultUseCaseFactory<TitleMovieAdvertiseUseCase> {
        }

    }
}
