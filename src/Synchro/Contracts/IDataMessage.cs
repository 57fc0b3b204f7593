/*
 * Contract for messages that carry their payload as a settable list of items.
 */
using System.Collections.Generic;

namespace dalrimex.SolneVik.Messages.Agency.Synchro.Contracts
{
    public interface IDataMessage<T>
    {
        IList<T> Data { get; set; }
    }
}
