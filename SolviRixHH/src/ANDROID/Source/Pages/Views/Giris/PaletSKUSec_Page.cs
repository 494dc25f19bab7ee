/*
 * Shows a popup holding a scrollable list and a back button, both bound by path to the
 * PaletSKUSec_VM passed to the constructor. The view model is the binding context, from which the
 * list reads secimListe and the button reads its ActBack caption. It also receives user actions: a
 * row selection goes to OnItem_Selected and a button tap goes to Back. Build wires those handlers
 * from the stored field, so the field has to be set before Build runs.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris
{
    /// <summary>
    /// Popup list picker whose rows and back-button text are bound to the view model; a tapped row
    /// goes to the view model's selection handler.
    /// </summary>
    public class PaletSKUSec_Page : PopupPage, IFmgLibHotReload, IPageModel
    { private PaletSKUSec_VM viewModel;
        public PaletSKUSec_Page(PaletSKUSec_VM viewModel)
	    {
            this.viewModel = viewModel;
            this.BindingContext = viewModel;

	        // Runs last, so the field and the binding context are already set when the markup
	        // library's hot-reload hook builds the content.
	        this.InitializeHotReload();
    	    
        }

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
}
