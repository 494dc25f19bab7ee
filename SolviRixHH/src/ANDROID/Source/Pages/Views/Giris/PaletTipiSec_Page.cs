/*
 * Builds a popup with the same list-and-back-button layout as the SKU picker, but driven by a
 * PaletTipiSec_VM. The view model is the binding context, supplying the list rows through
 * secimListe and the button caption through ActBack. It also receives the row selection in
 * OnItem_Selected and the button tap in Back.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

/// <summary>
/// Same layout as the pallet item picker: a bound list, whose selected row goes to the view model,
/// and a back button.
/// </summary>
public class PaletTipiSec_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    private PaletTipiSec_VM viewModel;

    public PaletTipiSec_Page(PaletTipiSec_VM viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;
                this.InitializeHotReload();
            
    }

   	    			/// <summary>
   	    			/// Row weights of 90 and 10 split the grid between the list and the button.
   	    			/// Each row template splits its width into two equal columns but fills only the
   	    			/// first, so the Value label gets about half the row, e.g. 180 of 360 units.
   	    			/// </summary>
   	    			public void Build()
		{
			Content = new ScrollView {
				Content = new Grid()
					.RowDefinitions(e => e.Star(90, 1).Star(10, 1))
					.ColumnDefinitions(e => e.Star(1, 1))
					.Padding(4)
					.VerticalOptions(LayoutOptions.FillAndExpand)
					.HorizontalOptions(LayoutOptions.FillAndExpand)
					.Children(
						new ListView()
							.Row(0)
							.Column(0)
							.Margin(4)
							.ItemsSource(e => e.Path("secimListe"))
							.OnItemSelected(viewModel.OnItem_Selected)
							.ItemTemplate(new DataTemplate(() => new ViewCell().View(
								new Grid()
									.ColumnDefinitions(e => e.Star(1, 1).Star(1, 1))
									.Children(
										new Label()
											.Column(0)
											.Text(e => e.Path("Value"))
											.FontSize(18)
											.TextColor(Colors.Black)
											.VerticalTextAlignment(TextAlignment.Center)
											.VerticalOptions(LayoutOptions.Center)
											.FontAttributes(FontAttributes.Bold)
									)
							))),
						new Button()
							.Row(1)
							.Column(0)
							.Text(e => e.Path("ActBack"))
							.FontSize(16)
							.FillBothDirections()
							.OnClicked((e, args) => viewModel.Back())
							.ImageSource(new FontImageSource { FontFamily = "FAS", Glyph = AppIcons.btnBack })
					)
			};
		}
	}
