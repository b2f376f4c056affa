/*
 * Read-only model of one balloon item: a correctness flag, a number and a content type.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Domain.Model
{
    public interface IBalloonItemModel : IModel
    {
        bool Correct { get; }
        int Number { get; }
        BalloonContentType ContentType { get; }
    }
}
