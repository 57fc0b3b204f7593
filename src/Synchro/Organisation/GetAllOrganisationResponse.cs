/*
 * Reply that carries a list of organisation messages and a read-only correlation identifier.
 */
using MassTransit;
using System;
using System.Collections.Generic;
using dalrimex.SolneVik.Messages.Agency.Synchro.Contracts;

namespace dalrimex.SolneVik.Messages.Agency.Synchro.Organisation;

public record GetAllOrganisationResponse : CorrelatedBy<Guid>, IDataMessage<OrganisationMessage>
{
    public GetAllOrganisationResponse()
    {
        // The list starts empty, so a new response can be filled by adding items.
        Data = new List<OrganisationMessage>();
    }

    public Guid CorrelationId { get => Guid.Empty; }

    public IList<OrganisationMessage> Data { get; set; }
}
