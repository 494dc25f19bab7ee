using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.Core.Models.Helpers;
using Mopups.Interfaces;
using System.Collections.ObjectModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;

/// <summary>Pallet types of a product; the chosen type's code goes to the caller.</summary>
public partial class PaletTipiSec_VM : SecimPopup_VM
{
    ObservableCollection<KodValueModel> liste;

    /// <summary>Named as the page binds it.</summary>
    public ObservableCollection<KodValueModel> secimListe { get => liste; set => SetProperty(ref liste, value); }

    public PaletTipiSec_VM(string sSKU, IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
    {
        Load(async () => secimListe = await shareSource.GetPaletTipiSecList(sSKU));
    }
}
