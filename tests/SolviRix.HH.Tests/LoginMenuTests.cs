using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Pages;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services.Abstract;

namespace SolviRix.HH.Tests;

public class LoginMenuTests(AppFixture app) : AppTest(app)
{
    [Fact]
    public async Task Login_shows_company_and_warehouse_then_personnel_and_password_open_the_menu()
    {
        // Without a personnel number, BehindLicence leaves Common.token null, so only the login
        // itself can set the token that the last assertion checks.
        await app.BehindLicence();
        await app.Open("Login_Page");
        string screen = await app.Do("");
        Assert.Contains("Anadolu Gıda Sanayi A.Ş.", screen);
        Assert.Contains("Merkez Depo", screen);
        Assert.Contains("Ahmet Yılmaz", await app.Do("type 1 1001"));
        // The password in field 2 completes the login, and the app must land on Menu_Page with a
        // token.
        await app.Do("type 2 1234");
        Assert.IsType<Menu_Page>(app.Host.CurrentPage);
        Assert.False(string.IsNullOrEmpty(Common.token));
    }

    [Theory]
    [InlineData("", "1234", "errHHPersonelNotFound")]
    [InlineData("9999", "1234", "errHHPersonelNotFound")]
    [InlineData("1001", "4321", "errHHSifreHatali")]
    public async Task Login_refuses_an_empty_or_unknown_personnel_and_a_wrong_password(string personel, string password, string code)
    {
        await app.BehindLicence();
        await app.Open("Login_Page");
        string screen = await app.Do("type 1 " + personel);
        // An empty or unknown number is refused right after field 1, so only the wrong-password
        // case goes on to type into field 2.
        if (code == "errHHSifreHatali")
            screen = await app.Do("type 2 " + password);
        // The expected text is looked up through the app's message store, which BehindLicence
        // filled with the TRK messages. The screen must therefore show the message text, not the
        // bare code.
        Assert.Contains(app.Service<IResourcesService>().GetMessage(code), screen);
        Assert.IsType<Login_Page>(Shell.Current.CurrentPage);
        // The refusal must leave no entry mentioning Login in the host's error list, so it comes
        // as a message, not as a failure.
        Assert.DoesNotContain(app.Host.Errors, e => e.Contains("Login"));
        await app.Do("tap 1");
        await app.Do("tap 3");
        // After the two taps the app must have left the login page.
        Assert.IsNotType<Login_Page>(app.Host.CurrentPage);
    }

    [Fact]
    public async Task Login_closes_its_loading_popup_when_the_company_cannot_be_read()
    {
        await app.BehindLicence();
        var page = await app.Open("Login_Page");
        Common.baseUrl = "http://127.0.0.1:1/";   // the server can't be reached
        await app.Host.RunAsync(() => ((Login_Page_VM)page.BindingContext).LoadData());
        Common.baseUrl = app.Url;
        Assert.Contains("== popup MyDisplayAlert", await app.Do(""));
        // Even though the read failed, no MyLoadingPopup may remain on the Mopups stack.
        Assert.DoesNotContain(Mopups.Services.MopupService.Instance.PopupStack, p => p is MyLoadingPopup);
    }

    [Fact]
    public async Task Menu_opens_a_folder_and_its_page_and_back_returns_to_folder_0_then_login()
    {
        await app.BehindLicence(1001, "1234");
        await app.Open("Menu_Page", new Dictionary<string, object> { ["Parameter"] = new ViewParameterModel { menuFolder = 0 } });
        string screen = await app.Do("pick 3 1");
        Assert.Contains("1. Üretimden Giriş", screen);
        Assert.Contains("2. Siparişe Bağlı Serbest Giriş", screen);
        await app.Do("pick 3 1");
        Assert.IsType<UretimdenGiris_Page>(app.Host.CurrentPage);
        // Opening a page from the menu records the item's code in Common.menuCode.
        Assert.Equal("EH01001P", Common.menuCode);

        await app.Host.RunAsync(() => Shell.Current.GoToAsync(".."));
        await app.Host.IdleAsync();
        int depth = Shell.Current.Navigation.NavigationStack.Count;
        Assert.Contains("1. Giriş İşlemleri", await app.Do("back"));
        // The host's back on the subfolder opens folder 0 as a new page, one deeper than before,
        // rather than popping the stack.
        Assert.Equal(depth + 1, Shell.Current.Navigation.NavigationStack.Count);
        await app.Do("tap 2");
        Assert.IsType<Login_Page>(app.Host.CurrentPage);
    }

    [Fact]
    public async Task Menu_item_with_an_unknown_code_shows_page_not_found()
    {
        await app.BehindLicence(1001, "1234");
        await app.Open("Menu_Page", new Dictionary<string, object> { ["Parameter"] = new ViewParameterModel { menuFolder = 0 } });
        // Row 2 of folder 0 carries code EH09001P. The menu must report it as not found and stay
        // on Menu_Page.
        string screen = await app.Do("pick 3 2");
        Assert.Contains("Sayfa bulunamadı EH09001P", screen);
        Assert.IsType<Menu_Page>(Shell.Current.CurrentPage);
    }
}
