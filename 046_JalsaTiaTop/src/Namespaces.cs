namespace JalsaTia.Top.Application.Extension { }
namespace JalsaTia.Top.Domain.Validator { }
namespace Domain.UseCase { }
