/*
 * Lists the SIM values that GetSIMSecList returns for a product. Each value's text becomes both
 * the code and the shown text of its row. Choosing a row and Back both go through SecimPopup_VM,
 * which completes isComplete and closes the popup.
 */
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>SIM values of a product (GetSIMSecList); the chosen one goes to the caller.</summary>
public partial class SIMSec_VM : SecimPopup_VM
{
    [ObservableProperty]
    public ObservableCollection<KodValueModel> simListe;

    public SIMSec_VM(string sSKU, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        // Started from the constructor. SimListe fills once the call returns, and a failure is
        // shown as an alert.
        Load(async () => SimListe = new((await shareSource.GetSIMSecList(sSKU)).Select(n => new KodValueModel { Kod = n.ToString(), Value = n.ToString() })));
    }
}
