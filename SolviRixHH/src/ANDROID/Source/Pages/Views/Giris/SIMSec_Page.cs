/*
 * Shows a popup listing the items of the view model's SimListe, each by its Value text, with a
 * back button below the list. The constructor stores the SIMSec_VM, makes it the binding context
 * and starts hot reload, and Build lays out the content with FmgLib markup. A row selection goes
 * straight to the view model's OnItem_Selected and the button calls its Back, so the page itself
 * holds no selection logic.
 */
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Mopups.Pages;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Resources.Styles;

using static Microsoft.Maui.Controls.Grid;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class SIMSec_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    #region Service
    #endregion

    #region Variables

    /// <summary>
    /// Kept so Build can wire the list selection and the back button to the same instance that
    /// serves as BindingContext.
    /// </summary>
    SIMSec_VM viewModel;
    #endregion

    public SIMSec_Page(SIMSec_VM viewModel)
    {
        this.viewModel = viewModel;

        // The binding paths used in Build, such as SimListe and ActBack, resolve against this view
        // model.
        BindingContext = viewModel;

        this.InitializeHotReload();
    }

    /// <summary>
    /// Replaces the whole Content on each call. The outer grid has one column and star rows of 90
    /// and 10, so about nine tenths of the height goes to the list and one tenth to the button.
    /// </summary>
    public void Build()
    {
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
                                        // The grid has two equal star columns but only column 0
                                        // holds a label, so each row's text takes the left half of
                                        // the cell.
                                        var grid = new Grid
                                        {
                                            Children =
                                            {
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
                }.ItemsSource(e => e.Path("SimListe")).OnItemSelected(viewModel.OnItem_Selected).Row(0).Column(0).Margin(4),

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
