/*
 * Base reply record that carries a list of entities plus the correlation id MassTransit uses to
 * match it to its request.
 */
using MassTransit;
using System;
using System.Collections.Generic;

namespace dalrimex.SolneVik.Messages.Agency.Synchro.Contracts
{
    
    public abstract record GetAllEntityResponseBase<TMessage> : IDataMessage<TMessage>, CorrelatedBy<Guid> where TMessage : class,new()
    {
        public Guid CorrelationId { get; set; } = Guid.Empty;
        /// <summary>
        /// Defaults to an empty list rather than null.
        /// </summary>
        public IList<TMessage> Data { get; set; } = new List<TMessage>();
    }
}
