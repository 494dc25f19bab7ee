/*
 * Shows a popup for picking an item from the view model's SecimListe, listed by Value text, with a
 * back button below. The constructor sets the UretimdenGirisRedList_VM as binding context, keeps
 * the popup navigation service, starts hot reload and turns off closing on a background tap. Build
 * first awaits the view model's Init and only then sets a white background and creates the
 * content. Until Init finishes, the page shows the popup background color and has no content.
 */
using System.Threading.Tasks;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Mopups.Interfaces;
using Mopups.Pages;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Resources.Styles;

using static Microsoft.Maui.Controls.Grid;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class UretimdenGirisRedList_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    #region variables
    UretimdenGirisRedList_VM viewModel;
    IPopupNavigation popupService;
    TaskCompletionSource<string> selectedKod;


    #endregion
    public UretimdenGirisRedList_Page(UretimdenGirisRedList_VM viewModel, IPopupNavigation popupService)
    {
        this.viewModel = viewModel;

        BindingContext = viewModel;

        this.popupService = popupService;

        this.InitializeHotReload();

        // With this false, a tap outside the popup does not dismiss it, so leaving depends on the
        // view model's handlers.
        CloseWhenBackgroundIsClicked = false;

        BackgroundColor = AppColors.PopupBackground;
    }

    /// <summary>
    /// This is async void so it can await Init, but callers cannot await it, and Content is
    /// assigned after the call has already returned.
    /// </summary>
    public async void Build()
    {
        await viewModel.Init();

        BackgroundColor = Colors.White;

        Content = new Grid
        {
            Padding = 4,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Children =
            {

                new ListView()
                {
                    ItemTemplate = new DataTemplate(() =>
                    {
                        var grid = new Grid
                        {
                            Children =
                            {
                                new Label
                                {
                                    // Hidden, so each row's Kod is bound but not shown. The Value
                                    // label in column 0 is the only visible text and fills the
                                    // left half.
                                    IsVisible = false,
                                    TextColor = Colors.Black,
                                    FontSize = 18,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold
                                }.Text(e => e.Path("Kod")).Column(1),
                                new Label
                                {
                                    TextColor = Colors.Black,
                                    FontSize = 18,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    VerticalOptions = LayoutOptions.Center,
                                    FontAttributes = FontAttributes.Bold
                                }.Text(e => e.Path("Value")).Column(0),
                            }
                        }.ColumnDefinitions(e => e.Star(1).Star(1));

                        return new ViewCell
                        {
                            View = grid
                        };
                    })
                }.ItemsSource(e => e.Path("SecimListe")).Row(0).Column(0).Margin(4).OnItemSelected(async (sender, args) => await viewModel.OnItem_Selected(sender, args)),

                new Button()
                {
                    FontSize = 16,
                }.Text(e => e.Path("ActBack")).Row(1).Column(0).FillBothDirections().OnClicked((e, args) => viewModel.Back()).ImageSource(new FontImageSource()
                {
                    FontFamily = "FAS",
                    Glyph = AppIcons.btnBack
                })
            }
        }.RowDefinitions(e => e.Star(90).Star(10)).ColumnDefinitions(e => e.Star(1));
    }
}
