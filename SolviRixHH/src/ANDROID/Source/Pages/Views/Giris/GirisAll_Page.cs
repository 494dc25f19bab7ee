/*
 * A page that binds to its injected view model and sets up hot reload when it is constructed.
 * Build awaits the view model's Init and then FormShow before creating a StackLayout that holds
 * one label.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using FmgLib.MauiMarkup;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Resources.Styles;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class GirisAll_Page : MyBasePage, FmgLib.MauiMarkup.IFmgLibHotReload
{
    GirisAll_VM viewModel;
    public GirisAll_Page(GirisAll_VM viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;
        this.InitializeHotReload();
    }

    protected async override void OnAppearing()
    {
      
    }
    public async void Build()
    {
        await viewModel.Init();
        await viewModel.FormShow();
        new StackLayout
        {
            Children = { new MyLabel("Title")
            .Text("") }
        };

    }
}
