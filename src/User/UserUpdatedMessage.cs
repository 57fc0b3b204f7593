/*
 * Event for a changed user, carrying its identity snapshot and its claims.
 */
namespace dalrimex.SolneVik.Messages.Agency.User;

using System.Collections.Generic;

using dalrimex.SolneVik.Messages.Agency.User.Dtos;

public record UserUpdatedMessage(IdentityUserDto User, List<IdentityUserClaimDto> Claims);
