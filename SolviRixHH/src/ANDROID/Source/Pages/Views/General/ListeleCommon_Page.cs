/*
 * Shows a full-screen white popup that lists ListCommon_VM.List with one bold label per element. A
 * button, captioned from BtnOK, removes the popup through the shared MopupService instance. A
 * background tap does not close it, so the button is what dismisses it here.
 */
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Layouts;
using System.Collections.Generic;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.General;

public class ListeleCommon_Page : Mopups.Pages.PopupPage, IFmgLibHotReload, IPageModel
{
	private ListCommon_VM viewModel;
    public ListeleCommon_Page(ListCommon_VM viewModel)
    {
        this.viewModel = viewModel;
        this.BindingContext(viewModel);

        this.InitializeHotReload();
    }

    public void Build()
    {
        this.CloseWhenBackgroundIsClicked = false;
        this.BackgroundColor(Colors.White);
        // Rows split 90 to 10. The label path is resolved against each list element, which is the
        // cell's binding context, rather than against the view model.
        this.Content = new Grid()
            .RowDefinitions((e) => e.Star(90).Star(10))
            .ColumnDefinitions((e) => e.Star(1))
            .Children(
                new ListView()
                .Row(0)
                .ItemsSource((e) => e.Path(nameof(ListCommon_VM.List)))
                .ItemTemplate(new DataTemplate(() =>
                        new ViewCell()
                            .View(new Label()
                            .Text((e) => e.Path(nameof(ListCommon_VM.item))).FontSize(20).TextColor(Colors.Black).VerticalTextAlignment(TextAlignment.Start).VerticalOptions(LayoutOptions.Center).FontAttributes(FontAttributes.Bold)))
                )
            ,
            new Button().Row(1).Text(e => e.Path(nameof(ListCommon_VM.BtnOK)))
                .OnClicked(async (e, args) => await Mopups.Services.MopupService.Instance.RemovePageAsync(this))
			);
    }
}
