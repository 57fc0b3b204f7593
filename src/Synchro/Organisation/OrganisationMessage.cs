namespace dalrimex.SolneVik.Messages.Agency.Synchro.Organisation;

using System;

/// <summary>
/// One organisation in a GetAllOrganisationResponse; Code and Name start empty, Id as Guid.Empty.
/// </summary>
public record OrganisationMessage
{
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
