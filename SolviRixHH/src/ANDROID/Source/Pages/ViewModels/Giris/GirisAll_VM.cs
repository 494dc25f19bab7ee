/*
 * View model that passes its API, resource and popup services to MyBasePage_VM; its Init and
 * FormShow methods have empty bodies and complete at once.
 */
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.Views;
using Mopups.Interfaces;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris
{
    public class GirisAll_VM : MyBasePage_VM
    {

        public GirisAll_VM(IAPIService apiService, IResourcesService resources, IPopupNavigation popupNav) : base(apiService, resources, popupNav)
        {

        }
        public async Task Init()
        {
        }

        public async Task FormShow()
        {
        }
    }
}
