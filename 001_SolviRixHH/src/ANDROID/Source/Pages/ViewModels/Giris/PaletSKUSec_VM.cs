using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// Pallet SKUs of a product and pallet type; the chosen SKU (empty on Back) completes
/// isComplete, which the caller awaits, and the popup closes.
/// </summary>
public partial class PaletSKUSec_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string actBack;

    ObservableCollection<KodValueModel> liste;

    /// <summary>Named as the page binds it.</summary>
    public ObservableCollection<KodValueModel> secimListe { get => liste; set => SetProperty(ref liste, value); }

    public TaskCompletionSource<string> isComplete = new();

    string sSKU, sPalTip;

    /// <summary>The page calls no load, so the list starts loading here.</summary>
    public PaletSKUSec_VM(string sSKU, string sPalTip, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        this.sSKU = sSKU;
        this.sPalTip = sPalTip;
        ActBack = getMessage("actBack");
        LoadData();
    }

    public async void LoadData()
    {
        try
        {
            secimListe = new((await shareSource.qryPalSKUSec(sSKU, sPalTip ?? "")).Select(p => new KodValueModel { Kod = p.PSSKU, Value = p.PSSKU + " - " + p.MAMADA }));
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is KodValueModel palSKU)
            await Close(palSKU.Kod);
    }

    public Task Back() => Close("");

    async Task Close(string sPalSKU)
    {
        await stopOtherPopup();
        isComplete.TrySetResult(sPalSKU);
    }
}
