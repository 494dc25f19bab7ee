/*
 * Checks that RecreateAllMessages replaces the app's stored message set. After two ENG messages
 * are stored, the count, the language and both lookup forms must read only those two. Later tests
 * restore the TRK set through BehindLicence.
 */
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;

namespace SolviRix.HH.Tests;

public class MessageStoreTests(AppFixture app) : AppTest(app)
{
    [Fact]
    public async Task Recreating_the_messages_replaces_the_stored_set_that_count_language_and_lookups_read()
    {
        var store = app.Service<IResourcesService>();
        await app.Host.RunAsync(() => store.RecreateAllMessages(new List<ResourceMessageModel>
        {
            new() { Lang = "ENG", Kod = "capPass", Value = "Password" },
            new() { Lang = "ENG", Kod = "actBack", Value = "Back" },
        }));
        Assert.Equal(2, await store.GetMessageCount());
        Assert.Equal("ENG", await store.GetMessageLang());
        Assert.Equal("Password", store.GetMessage("capPass"));
        Assert.Equal("Back", await store.GetMessageAsync("actBack"));
        // capHHSKUCode is not in the new set, so GetMessages must return only the Back entry.
        Assert.Equal(new[] { "Back" }, (await store.GetMessages(new List<string> { "actBack", "capHHSKUCode" })).Select(m => m.Value));
    }
}
