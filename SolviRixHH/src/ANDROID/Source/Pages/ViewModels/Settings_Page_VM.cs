/*
 * Edits the connection settings (API URL, licence user and default language), which
 * ISettingsService keeps in secure storage. LoadData fills the bound properties from storage. Save
 * writes all three back and returns to the previous page. Test calls a test endpoint under the
 * entered URL while an activity flag is raised. Test and save failures are reported through Shell
 * alerts.
 */
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Internals;
using System.IO;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels
{

    public partial class Settings_Page_VM : ObservableObject
    {
        private IAPIService apiService;
        private ISettingsService settings;

        private MyAPIResult apiResult;

        [ObservableProperty]
        string apiUrl;

        [ObservableProperty]
        string licenceUser;

        [ObservableProperty]
        string defaultLang;

        /// <summary>
        /// Drives the activity indicator during the API test; it is cleared on both success and
        /// failure.
        /// </summary>
        [ObservableProperty]
        public bool actIndActive;

        public Settings_Page_VM(IAPIService apiService,ISettingsService settings)
        {
            this.apiService = apiService;
            this.settings = settings;            
        }

        public async void LoadData()
        {
            ApiUrl = await settings.GetSecureStorage("APIUrl");
            LicenceUser = await settings.GetSecureStorage("LicenceUser");
            DefaultLang = await settings.GetSecureStorage("DefaultLanguage");
        }

        [RelayCommand]
        public async void TestButton_Clicked()
        {
            try
            {
                ActIndActive = true;

                actIndActive = true;

                // Path.Combine adds a '/' on Android unless apiUrl already ends with one;
                // DeviceInfo.Name supplies the DeviceID value.
                var targetUrl = Path.Combine(apiUrl, "api/test?DeviceID=" + DeviceInfo.Name + "&DeviceName=Test");

                // Success is reported whenever this call returns without throwing.
                await apiService.GetDataAsync(targetUrl, false);                

                await Microsoft.Maui.Controls.Shell.Current.DisplayAlert("Bilgi", "API Test Başarılı...", "Ok");

                ActIndActive = false;
            }
            catch (Exception ex)
            {
                await Microsoft.Maui.Controls.Shell.Current.DisplayAlert("Bağlantı Hata",ex.Message, "Ok");

                ActIndActive = false;

                actIndActive = false;
            }
        }

        [RelayCommand]
        public async void SaveButton_Clicked()
        {
            try
            {
                // Keys are written in this order. If one write throws, the later writes are
                // skipped, and the page stays open with an error alert.
                await settings.SetSecureStorage("APIUrl", ApiUrl);
                await settings.SetSecureStorage("LicenceUser", LicenceUser);
                await settings.SetSecureStorage("DefaultLanguage", DefaultLang);

                await Shell.Current.GoToAsync("..");
                
            }
            catch (Exception ex)
            {
                await Microsoft.Maui.Controls.Shell.Current.DisplayAlert("Error", "Ayarlar Kaydedilemedi!.", "Ok");
            }
        }

        [RelayCommand]
        public async void CancelButton_Clicked()
        {
            // Cancel discards unsaved edits and goes to Start_Page instead of back.
            await Shell.Current.GoToAsync("Start_Page");
        }
    }
}
