using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Pallet types of a product; the chosen type's code (empty on Back) completes isComplete, which
/// the caller awaits, and the popup closes.
/// </summary>
public partial class PaletTipiSec_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string actBack;

    ObservableCollection<KodValueModel> liste;

    /// <summary>Named as the page binds it.</summary>
    public ObservableCollection<KodValueModel> secimListe { get => liste; set => SetProperty(ref liste, value); }

    public TaskCompletionSource<string> isComplete = new();

    string sSKU;

    /// <summary>The page calls no load, so the list starts loading here.</summary>
    public PaletTipiSec_VM(string sSKU, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        this.sSKU = sSKU;
        ActBack = getMessage("actBack");
        LoadData();
    }

    public async void LoadData()
    {
        try
        {
            secimListe = await shareSource.GetPaletTipiSecList(sSKU);
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is KodValueModel palTip)
            await Close(palTip.Kod);
    }

    public Task Back() => Close("");

    async Task Close(string sPalTip)
    {
        await stopOtherPopup();
        isComplete.TrySetResult(sPalTip);
    }
}
