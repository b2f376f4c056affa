/*
 * Gives the stage-select screen its own advertising use case type, inheriting all behaviour from
 * AdvertiseUseCase.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;

namespace JalsaTia.Torralia.Domain.UseCase {
    public class SelectStageAdvertiseUseCase : AdvertiseUseCase, ISelectStageAdvertiseUseCase {

        public class Factory : DefaultUseCaseFactory<SelectStageAdvertiseUseCase> {
        }

    }
}
