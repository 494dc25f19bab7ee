/*
 * Drives the start page: LoadData reads the API address, licence user and language from secure
 * storage, or sends the user to Settings_Page if any is missing. Otherwise it publishes the
 * address and language code through Common and shows a loading popup. CheckLicence then posts
 * device details to fetch a licence key, and uses that key to load the warehouse list. Finally,
 * local messages are replaced when their count or language differs from the server's. Init clears
 * the chosen warehouse, OnItem_Selected stores a new choice in Common, and EnterButton_Clicked
 * refuses to open Login_Page until one is stored.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Mopups.Interfaces;
using Mopups.Pages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels
{
    public partial class Start_Page_VM : ObservableObject
    {
        #region Variables
        private IAPIService apiService;
        private ISettingsService settings;
        private IResourcesService resourceService;
        private IPopupNavigation popupNav;
        /// <summary>
        /// Shared by LoadData and CheckLicence; each API call overwrites it, so it only holds the
        /// latest response.
        /// </summary>
        private MyAPIResult apiResult;
        private string SelectWHCode;

        /// <summary>
        /// The toolkit generates a DepoList property from this field that raises change
        /// notifications, so assigning DepoList refreshes the bound list.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<DepoListResult> depoList;
        #endregion

        public Start_Page_VM(IAPIService apiService, ISettingsService settings, IResourcesService resourceService, IPopupNavigation popupNav)
        {
            this.apiService = apiService;
            this.settings = settings;
            this.resourceService = resourceService;
            this.popupNav = popupNav;
        }

        public async Task Init()
        {
            // An empty code makes EnterButton_Clicked reject entry until a warehouse is picked
            // again through OnItem_Selected.
            Common.UserDepo = "";
        }

        public async Task LoadData()
        {
            try
            {
                string apiUrl = await settings.GetSecureStorage("APIUrl");
                string licenceUser = await settings.GetSecureStorage("LicenceUser");
                string defaultLang = await settings.GetSecureStorage("DefaultLanguage");
                // No popup has been pushed yet, so this early return needs no PopAsync.
                if (string.IsNullOrEmpty(apiUrl) || string.IsNullOrEmpty(licenceUser) || string.IsNullOrEmpty(defaultLang))
                {
                    await Shell.Current.GoToAsync("Settings_Page");
                    return;
                }
                // Lang
                string Lang;
                // Maps the stored culture to the server's language code; any other culture, such
                // as "de-DE", falls back to "TRK".
                switch (defaultLang)
                {
                    case "tr-TR":
                        Lang = "TRK"; break;

                    case "en-US":
                        Lang = "ENG"; break;

                    case "fr-FR":
                        Lang = "FR"; break;

                    default:
                        Lang = "TRK"; break;
                }

                // GLOBAL VAR
                Common.baseUrl = apiUrl;
                // Must be set before CheckLicence, which sends Common.language in the device
                // details.
                Common.language = Lang;

                // POPUP
                await popupNav.PushAsync(new MyLoadingPopup());

                // DepoList
                DepoList = await CheckLicence(apiUrl, licenceUser);

                // Mesaj liste çekme
                apiResult = (await apiService.GetDataAsync("api/Resource/GetMessageCount?Language=" + Lang, true));
                // The server's message count for this language is compared with the local store's
                // count and stored language.
                int wmsMessageCount = JsonConvert.DeserializeObject<int>(apiResult.data.ToString());
                int localMessageCount = await resourceService.GetMessageCount();
                string localLang = await resourceService.GetMessageLang();
                // For example, a local count of 120 stored as TRK with a server count of 120 still
                // reloads once the language becomes ENG.
                if (localMessageCount != wmsMessageCount || localLang != Common.language)
                {
                    apiResult = await apiService.GetDataAsync("api/Resource/GetDBMessages?Language=" + Lang, true);
                    List<ResourceMessageModel> resources = JsonConvert.DeserializeObject<List<ResourceMessageModel>>(apiResult.data.ToString());
                    await resourceService.RecreateAllMessages(resources);
                }

                // Closes the loading popup on success; the catch block closes it on failure.
                await popupNav.PopAsync();
            }
            catch (Exception ex)
            {
                // Errors from CheckLicence arrive here already prefixed with "Bağlantı Hata"; the
                // user is returned to settings to correct the values.
                await Shell.Current.DisplayAlert("Load Hata", ex.Message, "Ok");
                await popupNav.PopAsync();
                await Shell.Current.GoToAsync("Settings_Page");
            }
        }


        [RelayCommand]
        public async void ImageTwo_Tapped()
        {
            await Shell.Current.GoToAsync("Settings_Page");
        }

        // CheckLicence: Depo ve Kullanıcı işlemleri
        public async Task<ObservableCollection<DepoListResult>> CheckLicence(string baseUrl, string licenceUser)
        {
            try
            {
                // Language comes from Common.language, which LoadData sets before calling this
                // method.
                var deviceInfo = new DeviceInfoModel
                {
                    LicenceUser = licenceUser,
                    DeviceID = "11111111",
                    Model = DeviceInfo.Model,
                    Manufacturer = DeviceInfo.Manufacturer,
                    Name = DeviceInfo.Name,
                    OSVersion = DeviceInfo.Version.ToString(),
                    Platform = DeviceInfo.Platform.ToString(),
                    AppVersion = "1.1.0",
                    Language = Common.language
                };

                var content = new StringContent(JsonConvert.SerializeObject(deviceInfo), Encoding.UTF8, "application/json");

                // requestUri API URL'ini string olarak ekleyin
                string requestUri = Path.Combine(baseUrl, "api/Licence/CheckLicence");
                // The full URL is built from the baseUrl argument and the service path.
                apiResult = await apiService.PostDataAsync(requestUri, content, false);
                // A rejected licence raises the server's message, which the catch below wraps.
                if (apiResult.success == false)
                    throw new Exception(apiResult.message);

                // The key is URL-encoded because it is placed in the query string of the next
                // request.
                string LicenceKey = HttpUtility.UrlEncode(JsonConvert.DeserializeObject<LisansCheckResult>(apiResult.data.ToString()).licence_key);
                // Depo verilerini al
                string depoListUri = Path.Combine(baseUrl, $"api/StartSource/GetFirstDepoList?LicenceKey={LicenceKey}");
                apiResult = await apiService.GetDataAsync(depoListUri, false);

                return JsonConvert.DeserializeObject<ObservableCollection<DepoListResult>>(apiResult.data.ToString());
            }
            catch (Exception ex)
            {
                // Every failure is rethrown with a connection prefix so that LoadData can show one
                // alert.
                throw new Exception("Bağlantı Hata : " + ex.Message + " ");
            }
        }

        public void OnItem_Selected(Object sender, EventArgs e)
        {
            // Reads the DepoListResult selected in the sending ListView and copies its CADKOD,
            // CASKOD and CADTN1 into Common for the pages that follow.
            var myListView = sender as ListView;
            var selected_item = myListView.SelectedItem;
            Common.UserDepo = (selected_item as DepoListResult).CADKOD;
            Common.Company = (selected_item as DepoListResult).CASKOD;
            Common.warehouseName = (selected_item as DepoListResult).CADTN1;
        }

        [RelayCommand]
        public async void EnterButton_Clicked()
        {
            // Common.UserDepo is filled by OnItem_Selected and cleared by Init.
            if (string.IsNullOrEmpty(Common.UserDepo))
            {
                await Shell.Current.DisplayAlert("Hata", "Depo Seçiniz.", "Ok");
                return;
            }
            await Shell.Current.GoToAsync("Login_Page");

        }

        [RelayCommand]
        public async void CloseButton_Clicked()
        {
            // Quits the whole application, not only this page.
            Application.Current.Quit();
        }
    }
}
