/*
 * Event announcing a removed user, identified only by its identifier string.
 */
namespace dalrimex.SolneVik.Messages.Agency.User;

using dalrimex.SolneVik.Messages.Agency.User.Dtos;

public record UserDeletedMessage(string Id);
