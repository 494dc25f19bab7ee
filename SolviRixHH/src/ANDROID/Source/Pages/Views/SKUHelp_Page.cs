/*
 * Builds a white popup for finding an SKU: a code entry and a description entry sit above a list
 * of SKU rows, with OK and Cancel buttons below. The constructor only stores and binds the view
 * model, and the layout is assembled in Build. Build awaits the view model's Init before it
 * touches the view model's entry, buttons and commands. Completing the code entry calls LoadData,
 * and selecting a list row goes to the view model's OnItem_Selected.
 */
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels;
using SolviRix.HH.Core;
using CommunityToolkit.Mvvm.Input;

using FmgLib.MauiMarkup;  
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics; 
using Mopups.Pages;
using System;
using System.Runtime.CompilerServices;

namespace SolviRix.HH.ANDROID.Source.Pages.Views
{
    public class SKUHelp_Page : PopupPage, IFmgLibHotReload, IPageModel
    {
        /// <summary>
        /// Kept so Build and the handlers can reach the entry, buttons, commands and data-loading
        /// methods.
        /// </summary>
        private SKUHelp_Page_VM viewModel;

        /// <summary>
        /// Used here only for its getEntryBorder helper, which wraps both entries.
        /// </summary>
        MyBasePage basePage = new MyBasePage();

        public SKUHelp_Page(SKUHelp_Page_VM viewModel)
        {
            this.viewModel = viewModel;
            // Set before Build runs, so the "EdtTanim" and "SkuList" path bindings resolve against
            // this view model.
            this.BindingContext(viewModel); 
            this.InitializeHotReload();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        private async void SKUHelp_Page_Appearing(object e, EventArgs args)
        {
            viewModel.LoadData();
        }

        public async void Build()
        {
            // Build is async void, so callers cannot await the finished layout; the content
            // appears only after Init completes.
            await viewModel.Init();

            // Tapping outside the popup does not close it, which leaves the OK and Cancel buttons
            // as the way out.
            this.CloseWhenBackgroundIsClicked = false;
            this.BackgroundColor(Colors.White);

            // Two equal rows with a 30:70 column split: right-aligned captions on the left and
            // bordered entries on the right.
            var mainGrid = new Grid().Spacing(4).Margin(10)
                .RowDefinitions(e => e.Star(1).Star(1))
                .ColumnDefinitions(e => e.Star(30).Star(70))
                .Children( 
                          new MyLabel("lkod").Text("Kod").VerticalOptions(LayoutOptions.Center).HorizontalTextAlignment(TextAlignment.End).Row(0).Column(0),
                          basePage.getEntryBorder(50, 0, 1).Content(viewModel.edtKod.Column(1).Row(0).OnCompleted(async (object e, EventArgs args) =>
                          {
                              // Completing the code entry, for example by pressing the keyboard's
                              // done key, reloads the data for the typed code.
                              viewModel.LoadData();
                          })
                          ),
                          new MyLabel("lTanim").Text("Tanim").VerticalOptions(LayoutOptions.Center).HorizontalTextAlignment(TextAlignment.End).Row(1).Column(0),
                          basePage.getEntryBorder(50, 1, 1).Content(new MyEntry("edtTanim").Text(c => c.Path("EdtTanim")).Row(1).Column(1))
                          );

   
            // Its Row(1) is set again when it is placed in the outer grid.
            var skuListBorder = new Border()
                .Stroke(Colors.Black).Margin(10)
                .StrokeThickness(1).Row(1)
                .Content(
                    new ListView()
                        .OnItemSelected(viewModel.OnItem_Selected)
                        .ItemsSource(c => c.Path("SkuList"))
                        .ItemTemplate(new DataTemplate(() =>
                        { 
                            // Each row shows MARGFK in 40% of the width and MAMADA in 60%, with
                            // MAMADA cut to one line.
                            return new ViewCell
                            {
                                View = new Grid()
                                    .Spacing(0)
                                    .ColumnDefinitions(el => el.Star(40).Star(60))
                                .Children(
                                    new Label()
                                    {
                                        FontAttributes=FontAttributes.Bold,
                                        VerticalOptions = LayoutOptions.Center,
                                        VerticalTextAlignment = TextAlignment.Start,
                                        TextColor = Colors.Black,
                                        FontSize = 20
                                    }
                                    .Text(e => e.Path("MARGFK"))
                                    .Margin(0)
                                    .Column(0),
                                    new Label()
                                    {
                                        FontAttributes=FontAttributes.Bold,
                                        VerticalOptions = LayoutOptions.Center,
                                        MaxLines = 1,
                                        VerticalTextAlignment = TextAlignment.Start,
                                        FontSize = 20
                                    }
                                    .Text(e => e.Path("MAMADA"))
                                    .Margin(0)
                                    .Column(1)

                                )
                            };
                        }))
                );

                var OkCancel = new MyOkCancelPanel(viewModel.BtnOK, viewModel.BtnCancel,  viewModel.OkButton_ClickedCommand, viewModel.CancelButton_ClickedCommand);

                // The button row is fixed at 60 units and the other two share the rest 20:70; at a
                // height of 960, row 0 gets 200 and row 1 gets 700.
                Content = new Grid()
                     .RowDefinitions(el => el.Star(20).Star(70).Absolute(60))
                     .ColumnDefinitions(e => e.Star())
                     .Children(
                         mainGrid.Row(0).Column(0),
                    skuListBorder.Row(1).Column(0),
                      OkCancel.Row(2).Column(0)
                 );

                Title = "";

                // Focus is requested after Content is set, so the code entry exists in the page
                // when it is focused.
                viewModel.edtKod.Focus();
        }
    }
}
