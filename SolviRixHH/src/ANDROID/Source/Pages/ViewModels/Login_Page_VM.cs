/*
 * Drives a two-step sign-in screen. It shows the company and warehouse names, looks up a staff
 * member from the code typed in the username entry, then checks that member's password and
 * requests a token before opening the menu page. Init sets the captions and clears both entries.
 * OnUsernameComplated fills Common.personel and TxtPersonel, and OnPasswordComplated depends on
 * both. Each server call either reports failure through an alert or moves focus to the entry the
 * user should use next.
 */
using SolviRix.HH.Core.Models.Pages;
using SolviRix.HH.Core.Models.Requests;
using SolviRix.HH.Core.Models.Responses;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using EllevelIntegrationLibrary.WMModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics.Text;
using Mopups.Interfaces;
using Mopups.Pages;
using Mopups.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using SolviRix.HH.ANDROID.Source.Pages.Views;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels;

public partial class Login_Page_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string lblSirket;
    [ObservableProperty]
    public string lblDepo;
    [ObservableProperty]
    public string lblPersonel;
    [ObservableProperty]
    public string txtPersonel;
    [ObservableProperty]
    public string lblSifre;
    [ObservableProperty]
    public string actBack;
    [ObservableProperty]
    public string entPersonel;

    public MyEntry ent_Username = new MyEntry("username");
    public MyEntry ent_Password = new MyEntry("password");
    ShareSource sharedSource;

    public Login_Page_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav)
        : base(apiService, resources, popupNav)
    {
        sharedSource = new ShareSource(apiService, resources, popupNav);
    }

    public void Init()
    {
        lblSirket = "";
        lblDepo = "";
        LblPersonel = getMessage("capPersonel");
        TxtPersonel = "";
        LblSifre = getMessage("capPass");
        ActBack = getMessage("actBack");
        ent_Password.Text = "";
        ent_Username.Text = "";
        // Focus starts on the username entry because the staff lookup runs when that entry is
        // completed.
        ent_Username.Focus();
    }

    public async Task LoadData()
    {
        try
        {
            await popupNav.PushAsync(new MyLoadingPopup());
            // The company code is inserted into the query without URL-encoding.
            MyAPIResult apiRespons = await apiService.GetDataAsync($"api/StartSource/GetCompany?code={Common.Company}");
            // If the response has no data, the ToString call throws, and the catch below turns
            // that into an alert.
            var sirket = JsonConvert.DeserializeObject<COMPANY>(apiRespons.data.ToString());
            LblSirket = sirket.CSKADI;
            LblDepo = Common.warehouseName;
            await popupNav.PopAsync();
            ent_Username.Focus();
        }
        catch (Exception ex)
        {
            // The loading popup is pushed first in the try block, so the catch can pop it.
            await popupNav.PopAsync();
            Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }

    }

    [RelayCommand]
    public async void Back()
    {
        // The stack is copied to an array so that removing pages does not change the collection
        // while the loop walks it.
        var pages = Shell.Current.Navigation.NavigationStack.ToArray();

        // The loop stops before index 0, so the root page stays. With a stack of [root, A, Login],
        // it removes Login and then A, leaving only root.
        for (int i = pages.Length - 1; i > 0; i--)
        {
            Shell.Current.Navigation.RemovePage(pages[i]);
        }
        await Shell.Current.GoToAsync("..");
    }

    [RelayCommand]
    public async Task<string> OnUsernameComplated(string Kod)
    {
        string personelName = null;
        try
        {
            await popupNav.PushAsync(new MyLoadingPopup());
            // This check runs after the popup is pushed, so throwing here still passes through the
            // catch that pops it.
            if (string.IsNullOrEmpty(Kod))
            {
                throw new Exception(getMessage("errHHPersonelNotFound"));
            }
            // The code is URL-encoded so that characters such as '&' or spaces cannot break the
            // query string.
            var result = await apiService.GetDataAsync($"api/StartSource/GetPersonel?sirket={Common.Company}&personelNo={HttpUtility.UrlEncode(Kod)}");

            if (result.data == null)
            {
                throw new Exception(await getMessageAsync("errHHPersonelNotFound"));
            }

            // Common.personel keeps the staff record that the password step reads for nPERSNO.
            Common.personel = JsonConvert.DeserializeObject<TPERSONELClass>(result.data.ToString());
            TxtPersonel = Common.personel.sPERADI;

            await popupNav.PopAsync();

            personelName = Common.personel.sPERADI;
        }
        catch (Exception ex)
        {
            await popupNav.PopAsync();
            Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav, ent_Username);
            // Clearing TxtPersonel makes the guard in OnPasswordComplated reject the password step
            // until a valid code is entered.
            TxtPersonel = "";
            personelName = string.Empty;
        }
        finally
        {
            // This always runs, even after a failure. The short delay comes before focus moves to
            // the password entry.
            await Task.Delay(100);
            ent_Password.Focus();
        }

        return personelName;
    }

    [RelayCommand]
    public async Task OnPasswordComplated(string Password)
    {
        try
        {
            // This guard ensures the username step succeeded before any password is sent.
            if (string.IsNullOrEmpty(TxtPersonel))
            {
                throw new Exception(getMessage("errHHPersonelNotFound"));
            }
            // The password goes in the request body, not in the address that proxies and logs keep.
            var result = await apiService.PostDataAsync("api/StartSource/CheckPersonelPass", new StringContent(JsonConvert.SerializeObject(new { personelNo = Common.personel.nPERSNO, sifre = Password }), Encoding.UTF8, "application/json"));
            // A failed check shows the server's message in an alert and never reaches the token
            // request.
            if (!result.success)
            {
                throw new Exception(result.message);
            }
            var pTokenRequest = new TokenRequest()
            {
                company = Common.Company,
                warehouse = Common.UserDepo,
                language = Common.language,
                personelno = Common.personel.nPERSNO,
                password = Password
            };
            StringContent jsonContent = new StringContent(JsonConvert.SerializeObject(pTokenRequest), Encoding.UTF8, "application/json");

            var tokenResponse = await apiService.PostDataAsync("api/Auth/GetToken", jsonContent);
            // A missing data payload throws here and is reported like any other error.
            var tokenRes = JsonConvert.DeserializeObject<TokenResultModel>(tokenResponse.data.ToString());
            if (!tokenRes.authenticateResult)
                throw new Exception(tokenRes.message);
            // The token is kept on Common only after authenticateResult is true.
            Common.token = tokenRes.token;

            // The menu page receives menuFolder 0 under the "Parameter" key.
            ViewParameterModel pageParameter = new ViewParameterModel
            {
                menuFolder = 0
            };

            var navigationParameter = new Dictionary<string, object>
            {
                { "Parameter", pageParameter }
            };
            await Shell.Current.GoToAsync(nameof(Menu_Page), navigationParameter);
        }
        catch (Exception ex)
        {
            // This method pushes no loading popup, so the catch has none to pop and only returns
            // focus to the password entry.
            Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            ent_Password.Focus();
        }
    }
}
