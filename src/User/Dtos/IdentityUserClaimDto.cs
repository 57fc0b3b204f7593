/*
 * One user claim as an immutable record; only its type is nullable.
 */
namespace dalrimex.SolneVik.Messages.Agency.User.Dtos;

public record IdentityUserClaimDto(int ClaimId, string UserId, string? ClaimType, string ClaimValue);
