/*
 * Shows a plate picker popup: a title, a bordered list of choices and a back button, on the form
 * background colour. Build first asks PlakaSec_VM to load its data, then lays out content bound to
 * that view model. The list reads its rows from SecimListe and the button reads its caption from
 * ActBack. A row selection goes to OnItem_Selected and a tap goes to Back.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;

using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using FmgLib.MauiMarkup;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

public class PlakaSec_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    private PlakaSec_VM viewModel;

    public PlakaSec_Page(PlakaSec_VM viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;
                this.InitializeHotReload();
            
    }

   	    			public void Build()
		{
			// Data is loaded before any control is created, so the list first binds to whatever
			// SecimListe holds after loading.
			viewModel.LoadData();
			this.Content = new ScrollView {
				Content = new Grid()
					.RowDefinitions(e => e.Star(1, 1).Star(90, 1).Star(1, 1))
					.ColumnDefinitions(e => e.Star(1, 1))
					.VerticalOptions(LayoutOptions.FillAndExpand)
					.HorizontalOptions(LayoutOptions.FillAndExpand)
					.Children(
						new MyTitleLabel("Plaka Seçiniz"),
						new Border()
							.Row(1)
							.Column(0)
							.Margin(10)
							.Stroke(Colors.Black)
							.StrokeThickness(1)
							.StrokeShape(new RoundRectangle {
								CornerRadius = new CornerRadius(6, 6, 6, 6)
							})
							.Content(new ListView()
								.ItemsSource(e => e.Path("SecimListe"))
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
												.Margin(10, 0, 0, 0)
										)
								)))),
						new Button()
							.Row(2)
							.Column(0)
							.Text(e => e.Path("ActBack"))
							.FontSize(16)
							.FillBothDirections()
							.Margin(10, 0, 10, 0)
							.HeightRequest(50)
							.OnClicked((e, args) => viewModel.Back())
							.ImageSource(new FontImageSource { FontFamily = "FAS", Glyph = AppIcons.btnBack })
					)
			}
			.BackgroundColor(AppColors.FormBackground);
		}
	}
