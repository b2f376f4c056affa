namespace JalsaTia.Renbevia.Application.UseCase.GetTransportChallengeUseCase { }
