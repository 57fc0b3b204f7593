/*
 * Runs an in-memory MassTransit bus that both answers and sends its own requests. Its one receive
 * endpoint replies to the three list commands from fixed agency and organisation lists, and prints
 * each of the three user events it gets. The main flow sends each command through a request client
 * and prints the reply. It then publishes the created, updated and deleted events. Each event
 * signals a shared countdown, and the flow waits on that countdown before stopping the bus.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using dalrimex.SolneVik.Messages.Agency.Agency;
using dalrimex.SolneVik.Messages.Agency.Synchro.Organisation;
using dalrimex.SolneVik.Messages.Agency.User;
using dalrimex.SolneVik.Messages.Agency.User.Dtos;
using MassTransit;

// A service that answers the three requests from the lists it holds and prints each user event it receives.
var agencies = new List<AgencyMessage>
{
    new() { Id = Guid.NewGuid(), Code = "NOR", Name = "North agency" },
    new() { Id = Guid.NewGuid(), Code = "SOU", Name = "South agency" },
};
var organisations = new List<OrganisationMessage>
{
    new() { Id = Guid.NewGuid(), Code = "HQ", Name = "Head office" },
    new() { Id = Guid.NewGuid(), Code = "FLD", Name = "Field office" },
};
// Counts down once per user event handled. The three publishes below match its starting count, and
// a fourth signal would throw.
var userEvents = new CountdownEvent(3);

var bus = Bus.Factory.CreateUsingInMemory(cfg => cfg.ReceiveEndpoint("messages", e =>
{
    e.Handler<GetAllAgenciesCommand>(c => c.RespondAsync(new GetAllAgenciesResponse { Agencies = agencies }));
    // This command gets the same list as GetAllAgenciesCommand above, only wrapped in its own
    // response type.
    e.Handler<GetAllAgencyCommand>(c => c.RespondAsync(new GetAllAgencyResponse { Agencies = agencies }));
    e.Handler<GetAllOrganisationCommand>(c => c.RespondAsync(new GetAllOrganisationResponse { Data = organisations }));
    e.Handler<UserCreatedMessage>(c => Received(c.Message));
    e.Handler<UserUpdatedMessage>(c => Received(c.Message));
    e.Handler<UserDeletedMessage>(c => Received(c.Message));
}));

await bus.StartAsync();
try
{
    // The requester's side: each request goes through a request client and its response is printed.
    Print((await bus.CreateRequestClient<GetAllAgenciesCommand>().GetResponse<GetAllAgenciesResponse>(new())).Message);
    Print((await bus.CreateRequestClient<GetAllAgencyCommand>().GetResponse<GetAllAgencyResponse>(new())).Message);
    Print((await bus.CreateRequestClient<GetAllOrganisationCommand>().GetResponse<GetAllOrganisationResponse>(new())).Message);

    var user = new IdentityUserDto("42", "ann", "ann@example.org", false, "555-0100", false, true, false, 0, null);
    await bus.Publish(new UserCreatedMessage(user));
    // The update carries a copy with EmailConfirmed set, plus two claims; the second claim has a
    // null type.
    await bus.Publish(new UserUpdatedMessage(user with { EmailConfirmed = true },
        new List<IdentityUserClaimDto> { new(1, user.Id, "role", "admin"), new(2, user.Id, null, "reader") }));
    await bus.Publish(new UserDeletedMessage(user.Id));
    // Returns after three signals or after ten seconds, whichever comes first; the finally block
    // stops the bus either way.
    userEvents.Wait(TimeSpan.FromSeconds(10));
}
finally { await bus.StopAsync(); }

// Serializing through object writes the runtime type's properties, so each response or event shows
// its own fields.
static void Print(object message) => Console.WriteLine($"{message.GetType().Name}: {JsonSerializer.Serialize(message)}");

Task Received(object message)
{
    Print(message);
    userEvents.Signal();
    return Task.CompletedTask;
}
