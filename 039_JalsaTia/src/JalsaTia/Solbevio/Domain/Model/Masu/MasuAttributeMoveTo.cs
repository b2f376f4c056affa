/*
 * Carries a target Position and a BackType for a move, both public mutable fields set by the
 * constructor.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeMoveTo : IMasuAttribute
    {
        public int Position;
        public BackType BackType;

        public MasuAttributeMoveTo(int position, BackType backType)
        {
            Position = position;
            BackType = backType;
        }
    }
}
