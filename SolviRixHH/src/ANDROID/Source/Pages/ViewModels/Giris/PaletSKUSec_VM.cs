using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>Pallet SKUs of a product and pallet type; the chosen SKU goes to the caller.</summary>
public partial class PaletSKUSec_VM : SecimPopup_VM
{
    ObservableCollection<KodValueModel> liste;

    /// <summary>Named as the page binds it.</summary>
    public ObservableCollection<KodValueModel> secimListe { get => liste; set => SetProperty(ref liste, value); }

    public PaletSKUSec_VM(string sSKU, string sPalTip, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        Load(async () => secimListe = new((await shareSource.qryPalSKUSec(sSKU, sPalTip ?? "")).Select(p => new KodValueModel { Kod = p.PSSKU, Value = p.PSSKU + " - " + p.MAMADA })));
    }
}
