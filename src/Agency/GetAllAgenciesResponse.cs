using System.Collections.Generic;
using System.Linq;


namespace dalrimex.SolneVik.Messages.Agency.Agency
{
    /// <summary>
    /// Response that contains all agencies.
    /// </summary>
    public record GetAllAgenciesResponse
    {
        /// <summary>
        /// Gets or sets the list of agencies.
        /// </summary>
        /// <value>
        /// The list of agencies.
        /// </value>
        public IEnumerable<AgencyMessage> Agencies { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetAllAgenciesResponse"/> class.
        /// </summary>
        public GetAllAgenciesResponse()
        {
            // Starts empty, not null, so callers can enumerate Agencies without a null check; the
            // public setter can still replace it, including with null.
            Agencies = Enumerable.Empty<AgencyMessage>();
        }
    }
}
