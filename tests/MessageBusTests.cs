/*
 * Checks that each contract survives a trip through an in-memory MassTransit bus. OnBus gives
 * every test a fresh bus with one handler and a time limit. Request builds on it by answering a
 * new request with a fixed response. Publish builds on it by capturing the message the handler
 * receives. Each test then compares the received fields with the Expected tuples or with the
 * values it sent.
 */
namespace dalrimex.SolneVik.Messages.Agency.Tests;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrimex.SolneVik.Messages.Agency.Agency;
using dalrimex.SolneVik.Messages.Agency.Synchro.Contracts;
using dalrimex.SolneVik.Messages.Agency.Synchro.Organisation;
using dalrimex.SolneVik.Messages.Agency.User;
using dalrimex.SolneVik.Messages.Agency.User.Dtos;
using MassTransit;
using Xunit;

/// <summary>
/// A concrete subclass, so the generic base's CorrelationId and Data can be published and checked
/// directly.
/// </summary>
public record AgencyListResponse : GetAllEntityResponseBase<AgencyMessage>;

public class MessageBusTests
{
    /// <summary>
    /// Shared by every test, with fresh ids on each run; results are compared against these as (Id,
    /// Code, Name) tuples.
    /// </summary>
    static readonly (Guid Id, string Code, string Name)[] Expected = { (Guid.NewGuid(), "A1", "North"), (Guid.NewGuid(), "A2", "South") };

    static readonly List<AgencyMessage> Agencies = Expected.Select(e => new AgencyMessage { Id = e.Id, Code = e.Code, Name = e.Name }).ToList();

    /// <summary>
    /// Fills every constructor argument, including a non-null timestamp, so the equality check
    /// covers each field after the trip.
    /// </summary>
    static readonly IdentityUserDto UserDto = new("u1", "ann", "ann@example.org", true, "555", false, true, true, 3, DateTimeOffset.Parse("2026-12-31T10:00:00+01:00"));

    // Starts an in-memory bus whose one endpoint runs the handler, runs the work, then stops the bus.
    static async Task<T> OnBus<TIn, T>(MessageHandler<TIn> handler, Func<IBus, Task<T>> work) where TIn : class
    {
        var bus = Bus.Factory.CreateUsingInMemory(cfg => cfg.ReceiveEndpoint("messages", e => e.Handler(handler)));
        await bus.StartAsync();
        // WaitAsync turns a lost reply or message into a TimeoutException after thirty seconds
        // instead of a hung test.
        try { return await work(bus).WaitAsync(TimeSpan.FromSeconds(30)); }
        finally { await bus.StopAsync(); }
    }

    /// <summary>
    /// The handler gives the same answer to whatever request arrives, so the test sees only what
    /// the trip keeps.
    /// </summary>
    static Task<TResponse> Request<TRequest, TResponse>(TResponse answer) where TRequest : class, new() where TResponse : class =>
        OnBus<TRequest, TResponse>(c => c.RespondAsync(answer),
            async bus => (await bus.CreateRequestClient<TRequest>().GetResponse<TResponse>(new TRequest())).Message);

    static Task<T> Publish<T>(T message) where T : class
    {
        // Completed by the handler with the delivered copy; a second delivery would make SetResult
        // throw.
        var received = new TaskCompletionSource<T>();
        return OnBus<T, T>(c => { received.SetResult(c.Message); return Task.CompletedTask; },
            async bus => { await bus.Publish(message); return await received.Task; });
    }

    [Fact]
    public async Task GetAllAgenciesCommandIsAnsweredWithEveryAgency()
    {
        var response = await Request<GetAllAgenciesCommand, GetAllAgenciesResponse>(new() { Agencies = Agencies });
        Assert.Equal(Expected, response.Agencies.Select(a => (a.Id, a.Code, a.Name)));
    }

    [Fact]
    public async Task GetAllAgencyCommandIsAnsweredWithEveryAgency()
    {
        var response = await Request<GetAllAgencyCommand, GetAllAgencyResponse>(new() { Agencies = Agencies });
        Assert.Equal(Expected, response.Agencies.Select(a => (a.Id, a.Code, a.Name)));
    }

    [Fact]
    public async Task GetAllOrganisationCommandIsAnsweredWithEveryOrganisation()
    {
        var organisations = Expected.Select(e => new OrganisationMessage { Id = e.Id, Code = e.Code, Name = e.Name }).ToList();
        // Typing the result as IDataMessage also checks, at compile time, that the response
        // implements it.
        IDataMessage<OrganisationMessage> response = await Request<GetAllOrganisationCommand, GetAllOrganisationResponse>(new() { Data = organisations });
        Assert.Equal(Expected, response.Data.Select(o => (o.Id, o.Code, o.Name)));
    }

    [Fact]
    public async Task EntityResponseKeepsItsCorrelationIdAndData()
    {
        var correlationId = Guid.NewGuid();
        // A response type is published here rather than requested.
        var received = await Publish(new AgencyListResponse { CorrelationId = correlationId, Data = Agencies });
        Assert.Equal(correlationId, received.CorrelationId);
        Assert.Equal(Expected, received.Data.Select(a => (a.Id, a.Code, a.Name)));
    }

    [Fact]
    public async Task UserCreatedMessageArrivesWithEveryField()
    {
        var received = await Publish(new UserCreatedMessage(UserDto));
        Assert.Equal(UserDto, received.UserDto);
    }

    [Fact]
    public async Task UserUpdatedMessageArrivesWithUserAndClaims()
    {
        var claims = new List<IdentityUserClaimDto> { new(1, "u1", "role", "admin"), new(2, "u1", null, "x") };
        var received = await Publish(new UserUpdatedMessage(UserDto, claims));
        Assert.Equal(UserDto, received.User);
        Assert.Equal(claims, received.Claims);
        // Checks that a null ClaimType arrives as null.
        Assert.Null(received.Claims[1].ClaimType);
    }

    [Fact]
    public async Task UserDeletedMessageArrivesWithItsId()
    {
        var received = await Publish(new UserDeletedMessage("u1"));
        Assert.Equal("u1", received.Id);
    }

    [Fact]
    public async Task ResponsesWithNoItemsArriveAsEmptyListsNotNull()
    {
        // An empty new() leaves the lists unset, so the assertions check what the types hold by
        // default after the trip.
        var agencies = await Request<GetAllAgenciesCommand, GetAllAgenciesResponse>(new());
        var organisations = await Request<GetAllOrganisationCommand, GetAllOrganisationResponse>(new());
        Assert.Empty(agencies.Agencies);
        Assert.Empty(organisations.Data);
    }
}
