/*
 * Drives a menu screen. It fetches the menu entries for the current folder from the API and lets
 * the user open sub-folders or go to a target page. The folder number arrives through Shell query
 * parameters in ApplyQueryAttributes, and LoadData requests whatever MenuFolder holds at that
 * time. Picking a folder entry navigates to Menu_Page again with that entry's FOLDER. Picking a
 * page entry stores its KOD in Common.menuCode and dispatches on that code in GotoSelectedPage.
 * One code runs a two-popup sequence: a type-choice popup whose answer drives an API lookup and
 * parameter checks, then an entry-control popup. Errors are shown as an alert through popupNav and
 * not rethrown.
 */
using EllevelIntegrationLibrary.WMModels;
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using SolviRix.HH.ANDROID.Source.Pages.Views.Giris;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Helpers;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Mopups.Interfaces;
using Mopups.Pages;
using Mopups.Services;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Web;


namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels
{
    [QueryProperty(name:"Parameter", queryId:"param")]
    public partial class Menu_Page_VM : MyBasePage_VM, IQueryAttributable
    {        
        /// <summary>
        /// Bound list of entries, replaced wholesale by LoadData with the deserialized API
        /// response.
        /// </summary>
        [ObservableProperty]
        ObservableCollection<CTHNDMENUS> menuList;

        [ObservableProperty]
        bool bPrm128;

        /// <summary>
        /// Folder whose entries are shown; 0 is the top level, which Back uses to decide whether to
        /// return to the login page.
        /// </summary>
        [ObservableProperty]
        public decimal menuFolder;

        [ObservableProperty]
        string selectedItem;

        [ObservableProperty]
        string lblBack;

        /// <summary>
        /// Caption from the looked-up type record's CSTTAN field, later passed to the entry-control
        /// popup as its panel caption.
        /// </summary>
        [ObservableProperty]
        string? sHartan;

        [ObservableProperty]
        string? sHartip;

        [ObservableProperty]
        bool isRunning = true;

        public ListView listView;


        public Menu_Page_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources,popupNav)
        {
        }

        /// <summary>
        /// Sets the back label text from the message resources, then loads the entries for the
        /// current MenuFolder.
        /// </summary>
        public async Task Init()
        {
            LblBack = getMessage("actBack");
            await LoadData();
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Reads the folder from the ViewParameterModel that Back and OnItem_Selected pass
            // under the "Parameter" key.
            ViewParameterModel parameter = query["Parameter"] as ViewParameterModel;
            MenuFolder = parameter.menuFolder;
        }

        [RelayCommand]
        public async void Back() 
        {
            // At the top level Back leaves to the login page; from any sub-folder it jumps
            // straight to folder 0, not to the parent folder.
            if (MenuFolder == 0)
            {
                await Shell.Current.GoToAsync("Login_Page");
            }
            else 
            {
                var navigationParameter = new ViewParameterModel
                {
                    menuFolder = 0
                };

                var parameterDictionary = new Dictionary<string, object>
                {
                    ["Parameter"] = navigationParameter
                };

                await Shell.Current.GoToAsync("Menu_Page", parameterDictionary);
            }
        }

        public async Task LoadData()
        {
            try
            {
                #region menu listesini getirir folder 0 ana menu
                // An empty ParseQueryString collection builds the query text; its ToString
                // URL-encodes the pairs into "lang=...&folder=...&...".
                var sHarpar = HttpUtility.ParseQueryString("");
                sHarpar.Add("lang", Common.language);
                sHarpar.Add("folder", MenuFolder.ToString());
                sHarpar.Add("defComp", Common.Company);
                sHarpar.Add("sirket", Common.Company);
                sHarpar.Add("personel", Common.personel.nPERSNO.ToString());
                sHarpar.Add("depo", Common.UserDepo);
                sHarpar.Add("yetki_grubu", "");


                MyAPIResult result = await apiService.GetDataAsync("api/ShareSource/GetMenu?" + sHarpar.ToString(), true);

                // The failure message is thrown so the catch below shows it as an alert.
                if (!result.success)
                {
                    throw new Exception(result.message);
                }

               // result.data is turned into a string and parsed as a JSON array of CTHNDMENUS.
               MenuList = JsonConvert.DeserializeObject<ObservableCollection<CTHNDMENUS>>(result.data.ToString());
                
                #endregion
            }
            catch (Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        [RelayCommand]
        public async void OnItem_Selected(CTHNDMENUS selected)
        {
            try
            {
                // A non-zero MENU marks an entry that opens a page; zero marks a folder, opened by
                // navigating to this page again with the entry's FOLDER.
                if (selected.MENU != 0)
                {
                    Common.menuCode = selected.KOD;
                    await GotoSelectedPage(selected.KOD);
                    return;
                }
                else
                {
                    var navigationParameter = new ViewParameterModel
                    {
                        menuFolder = selected.FOLDER                        
                    };

                    var parameterDictionary = new Dictionary<string, object>
                    {
                        ["Parameter"] = navigationParameter
                    };

                    await Shell.Current.GoToAsync("Menu_Page", parameterDictionary);
                }

            }
            catch (Exception ex)
            {
                Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
            }
        }

        public async Task GotoSelectedPage(string pageName)
        {

            var parameterDictionary = new Dictionary<string, object>();
            // Codes are trimmed before matching, so "EH01002P " still matches; an unknown code
            // throws, and OnItem_Selected catches it and shows an alert.
            switch (pageName.Trim())
            {
                case "EH01001P":
                    var navigationParameter = new ViewParameterModel
                    {
                        stat = 1
                    };

                    parameterDictionary = new Dictionary<string, object> { ["Parameter"] = navigationParameter };
                    await Shell.Current.GoToAsync("UretimdenGiris_Page", parameterDictionary);
                    break;
                case "EH01002P":
                    await SipariseBagliSerbestGiris();
                    break;
                default:
                    throw new Exception("Sayfa bulunamadı " + pageName) ;                    
            }

        }

        public async Task SipariseBagliSerbestGiris()
        {
            try
            {
                // The popup page gets this source by ref and completes it with the chosen type; a
                // null or empty answer ends the flow with no API call.
                var confTask = new TaskCompletionSource<string>();
                GirisTipiSec_Page girisTipiSecPage = new GirisTipiSec_Page(new ViewModels.Giris.GirisTipiSec_VM(apiService,resources,popupNav) { nTip = 0}, ref confTask);

                await popupNav.PushAsync(girisTipiSecPage, true);

                string sHartip = await confTask.Task;


                if (string.IsNullOrEmpty(sHartip))
                {
                    return;
                }

                var sHarpar = HttpUtility.ParseQueryString("");
                sHarpar.Add("sTip", sHartip);

                // Fetches the type record for the chosen type; its CSTTAN becomes SHartan.
                MyAPIResult result = await apiService.GetDataAsync("api/ShareSource/FillSTOKHARTIP?" + sHarpar.ToString(),true);

                if (!result.success)
                {
                    throw new Exception(result.message);
                }
                

                TSTOKHARTIP stokHartip = JsonConvert.DeserializeObject<TSTOKHARTIP>(result.data.ToString());

                SHartan = stokHartip.CSTTAN;


                // Reset before the parameter checks so a value from an earlier run does not carry
                // over.
                BPrm128 = false;

                await shareSource.GeteXenParameterValue(sHartip, "097", Common.UserDepo);

                // Only when parameter "128" equals 1 and parameter "022" is positive is the user
                // asked to confirm, and the answer becomes BPrm128; in every other case it stays
                // false.
                if (await shareSource.GeteXenParameterValue(sHartip, "128", Common.UserDepo) == 1)
                {
                    if (await shareSource.GeteXenParameterValue(sHartip, "022", Common.UserDepo) > 0)
                    {
                        bool cUkodu = await shareSource.ShowConfirmation(resources.GetMessage("confContentsControl"), false);
                        BPrm128 = cUkodu;
                    }
                }
                // Settings for the entry-control popup: the chosen type, order checking on, order
                // prompt off, SHartan as caption, no plate and entry type 2.
                GirisKontrolParameterModel param = new GirisKontrolParameterModel
                {
                    sHartip = sHartip,
                    bSipSor = false,
                    bSipKont = true,
                    sPnlCaption = SHartan,
                    sExPlaka = "",
                    nGirisTipi = 2
                };

                GirisKontrol_VM viewModel = new(param, apiService, resources, popupNav);

                TaskCompletionSource<bool> sonuc = new TaskCompletionSource<bool>();

                // The page receives sonuc by ref, the same way the type-choice popup received
                // confTask.
                GirisKontrol_Page Gkpage = new GirisKontrol_Page(viewModel, ref sonuc);

                await popupNav.PushAsync(Gkpage, true);

                await confTask.Task;

                await shareSource.GeteXenParameterValue(sHartip, "101", Common.UserDepo);
            }
            catch (Exception e)
            {
                // Any failure in the popups, the lookup or the parameter reads ends the flow with
                // this alert.
                Common.DisplayMyAlert("Hata", e.Message, "Ok", popupNav);
            }
        }
    }
}
