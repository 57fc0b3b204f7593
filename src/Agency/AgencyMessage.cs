/*
 * Holds one agency's Guid identifier, code and name in a record with settable properties.
 */
using System;

namespace dalrimex.SolneVik.Messages.Agency.Agency
{
    public record AgencyMessage
    {
        private Guid id;
        private string code;
        private string name;

        public Guid Id { get => id; set => id = value; }
        public string Code { get => code; set => code = value; }
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Both strings start empty rather than null, while Id stays Guid.Empty until set.
        /// </summary>
        public AgencyMessage() {
            code = string.Empty;
            name = string.Empty;
        }
    }
}
