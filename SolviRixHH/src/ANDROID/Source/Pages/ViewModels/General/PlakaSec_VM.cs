/*
 * Loads the plate list from shareSource into SecimListe for the popup. A tap closes the popup and
 * sends the chosen plate as a PLATENO message, while Back closes it without sending anything.
 * LoadData is async void, so the page cannot await it, and a load failure appears only as an
 * alert.
 */
using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Models;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;

/// <summary>
/// Plate list popup; the chosen plate goes to the opening screen as a "PLATENO" message.
/// </summary>
public partial class PlakaSec_VM : MyBasePage_VM
{
    [ObservableProperty]
    public ObservableCollection<KodValueModel> secimListe;

    [ObservableProperty]
    public string actBack;

    public PlakaSec_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        // The caption is looked up once, when the view model is built.
        ActBack = getMessage("actBack");
    }

    public async void LoadData()
    {
        try
        {
            SecimListe = await shareSource.GetPlakaSecList();
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is not KodValueModel plaka)
            return;
        // Closed first, so the screen underneath gets the focus back.
        await stopOtherPopup();
        // The value is the whole KodValueModel, code and text, not just the code.
        SentMessage(new MessageModel { sourceName = "PLATENO", value = plaka, msgResult = true });
    }

    /// <summary>
    /// Sends no message, so the opening screen receives nothing.
    /// </summary>
    public async Task Back()
    {
        await stopOtherPopup();
    }
}
