/*
 * Holds a PersonType set in the constructor; the private setter keeps it fixed from outside the
 * class.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributePerson : IMasuAttribute
    {
        public MasuAttributePerson(PersonType person)
        {
            Person = person;
        }

        public PersonType Person { get; private set; }
    }
}
