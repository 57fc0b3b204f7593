/*
 * Immutable snapshot of an account's identity fields, including confirmation flags, lockout
 * settings, failed-access count and an optional lockout end.
 */
namespace dalrimex.SolneVik.Messages.Agency.User.Dtos;

using System;

public record IdentityUserDto(
            string Id,
            string UserName,
            string Email,
            bool EmailConfirmed,
            string PhoneNumber,
            bool PhoneNumberConfirmed,
            bool LockoutEnabled,
            bool TwoFactorEnabled,
            int AccessFailedCount,
            DateTimeOffset? LockoutEnd);
