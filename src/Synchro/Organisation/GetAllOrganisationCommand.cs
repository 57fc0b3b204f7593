/*
 * Empty request message asking for all organisations; it has no fields.
 */
namespace dalrimex.SolneVik.Messages.Agency.Synchro.Organisation;

using MassTransit;

public record GetAllOrganisationCommand;
