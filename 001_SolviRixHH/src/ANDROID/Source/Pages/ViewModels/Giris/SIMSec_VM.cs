using SolviRix.HH.ANDROID.Source.Helpers;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>
/// SIM values of a product (GetSIMSecList); the chosen one (empty on Back) completes isComplete
/// and the popup closes.
/// </summary>
public partial class SIMSec_VM : MyBasePage_VM
{
    [ObservableProperty]
    public string actBack;

    [ObservableProperty]
    public ObservableCollection<KodValueModel> simListe;

    public TaskCompletionSource<string> isComplete = new();

    string sSKU;

    /// <summary>The page calls no load, so the list starts loading here.</summary>
    public SIMSec_VM(string sSKU, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        this.sSKU = sSKU;
        ActBack = getMessage("actBack");
        LoadData();
    }

    public async void LoadData()
    {
        try
        {
            SimListe = new((await shareSource.GetSIMSecList(sSKU)).Select(n => new KodValueModel { Kod = n.ToString(), Value = n.ToString() }));
        }
        catch (Exception ex)
        {
            await Common.DisplayMyAlert("Hata", ex.Message, "Ok", popupNav);
        }
    }

    public async void OnItem_Selected(object sender, SelectedItemChangedEventArgs e)
    {
        if (e.SelectedItem is KodValueModel sim)
            await Close(sim.Kod);
    }

    public Task Back() => Close("");

    async Task Close(string sSIM)
    {
        await stopOtherPopup();
        isComplete.TrySetResult(sSIM);
    }
}
