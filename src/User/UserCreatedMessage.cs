/*
 * Event announcing a new user, carrying that user's full identity snapshot.
 */
namespace dalrimex.SolneVik.Messages.Agency.User;

using dalrimex.SolneVik.Messages.Agency.User.Dtos;

public record UserCreatedMessage(IdentityUserDto UserDto);
