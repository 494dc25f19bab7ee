/*
 * Covers the start-up screens: the first run where Start sends the user to Settings, the Settings
 * connection test against live and dead URLs, and the Start page's warehouse choice, enter and
 * cancel buttons. Outcomes are read from the host's recorded alerts, its current page and the
 * secure storage behind ISettingsService. The third test builds a Start page by hand on the UI
 * thread and finds its controls with Find, so it depends on the button texts and on a single
 * ListView.
 */
using System.Collections.ObjectModel;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Responses;

namespace SolviRix.HH.Tests;

public class SettingsStartTests(AppFixture app) : AppTest(app)
{
    [Fact]
    public async Task Start_without_settings_opens_settings_which_tests_and_saves_them_then_the_licence_is_refused()
    {
        // AppTest has cleared the settings and brought back the Start screen, which opened Settings.
        Assert.IsType<Settings_Page>(app.Host.CurrentPage);

        // Types the API URL, tests it, sets the licence user, picks the second language and saves;
        // the storage reads below expect en-US from that pick.
        await app.Do("type 1 " + app.Url);
        await app.Do("tap 2");
        Assert.Equal("Bilgi: API Test Başarılı... [Ok]", app.Host.Alerts.Last());
        await app.Do("type 3 DEPO1");
        await app.Do("pick 4 2");
        await app.Do("tap 5");

        var settings = app.Service<ISettingsService>();
        Assert.Equal(app.Url, await settings.GetSecureStorage("APIUrl"));
        Assert.Equal("DEPO1", await settings.GetSecureStorage("LicenceUser"));
        Assert.Equal("en-US", await settings.GetSecureStorage("DefaultLanguage"));
        // Save goes back to Start, whose licence check the stand-in refuses: the alert, then Settings.
        Assert.StartsWith("Load Hata: Bağlantı Hata : API Error : ", app.Host.Alerts.Last());
        Assert.IsType<Settings_Page>(app.Host.CurrentPage);
        Assert.Empty(Mopups.Services.MopupService.Instance.PopupStack);
        // The licence user still shows on Settings after the round trip through Start.
        Assert.Contains("DEPO1", await app.Do(""));

        // Cancel goes to Start, which checks the licence again.
        int alerts = app.Host.Alerts.Count;
        await app.Do("tap 6");
        // Exactly one new alert shows that Cancel ran the licence check once.
        Assert.Equal(alerts + 1, app.Host.Alerts.Count);
        Assert.StartsWith("Load Hata: ", app.Host.Alerts.Last());
    }

    [Fact]
    public async Task Settings_test_shows_the_connection_error_for_a_dead_url()
    {
        await app.Open("Settings_Page");
        // An address with nothing listening, so the test button can only report a connection
        // error.
        await app.Do("type 1 http://127.0.0.1:9/");
        await app.Do("tap 2");
        Assert.StartsWith("Bağlantı Hata: ", app.Host.Alerts.Last());
    }

    [Fact]
    public async Task Start_enter_needs_a_picked_warehouse_and_then_opens_login_and_close_quits()
    {
        await app.BehindLicence();
        var page = await app.Host.RunAsync(async () =>
        {
            // The warehouse list as the licence check would have set it.
            var vm = app.Service<Start_Page_VM>();
            await vm.Init();
            vm.DepoList = new ObservableCollection<DepoListResult>
            {
                new() { CASKOD = "01", CADKOD = "10", CADTN1 = "Merkez Depo" },
                new() { CASKOD = "01", CADKOD = "20", CADTN1 = "Fabrika Depo" },
            };
            // Built with the prepared view model; Build must run before Find can reach the buttons
            // and list.
            var start = new Start_Page(vm);
            start.Build();
            return start;
        });
        var enter = Find<Button>(page).First(b => b.Text == "Giriş");
        await app.Host.RunAsync(async () => ((IButtonController)enter).SendClicked());
        await app.Host.IdleAsync();
        // Enter with no warehouse selected only raises this alert and stays on Start.
        Assert.Equal("Hata: Depo Seçiniz. [Ok]", app.Host.Alerts.Last());

        // Selecting the first warehouse sets the shared Common values: CADKOD 10 as UserDepo,
        // CASKOD 01 as Company and CADTN1 as the warehouse name.
        await app.Host.RunAsync(async () => Find<ListView>(page).Single().SelectedItem = ((IEnumerable<DepoListResult>)Find<ListView>(page).Single().ItemsSource).First());
        Assert.Equal(("10", "01", "Merkez Depo"), (Common.UserDepo, Common.Company, Common.warehouseName));
        await app.Host.RunAsync(async () => ((IButtonController)enter).SendClicked());
        await app.Host.IdleAsync();
        Assert.IsType<Login_Page>(app.Host.CurrentPage);

        await app.Host.RunAsync(async () => ((IButtonController)Find<Button>(page).First(b => b.Text == "Vazgeç")).SendClicked());
        // Vazgeç is expected to request quitting rather than navigate.
        Assert.True(app.Host.QuitRequested);
    }

    /// <summary>
    /// Depth-first over logical children: the root comes first if it is a T, then each child's
    /// subtree in order; Concat keeps it lazy, so the tree is read only when enumerated.
    /// </summary>
    internal static IEnumerable<T> Find<T>(Element root) =>
        new[] { root }.OfType<T>().Concat(((IElementController)root).LogicalChildren.SelectMany(Find<T>));
}
