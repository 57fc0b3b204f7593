/*
 * Wraps a list of agency messages, which starts empty so Agencies is non-null unless reassigned.
 */
using MassTransit;
using System;
using System.Collections.Generic;

namespace dalrimex.SolneVik.Messages.Agency.Agency
{
    public record GetAllAgencyResponse: CorrelatedBy<Guid>
    {
        private IList<AgencyMessage> agencies;

        public IList<AgencyMessage> Agencies { get => agencies; set => agencies = value; }

        /// <summary>
        /// Always reports Guid.Empty as the correlation id.
        /// </summary>
        public Guid CorrelationId => Guid.Empty;

        public GetAllAgencyResponse() {
            agencies = new List<AgencyMessage>();
        }
    }
}
