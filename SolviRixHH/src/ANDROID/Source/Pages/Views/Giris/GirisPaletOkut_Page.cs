/*
 * Shows a popup whose bindings resolve against the given view model, and waits for that view
 * model's Init before building any layout. The layout is a scrollable nine-row grid that places
 * entry controls owned by the view model, labels bound to its text properties, and an OK/Cancel
 * panel wired to its commands. The constructor gives the view model the same TaskCompletionSource
 * the caller holds, so the view model can report back through it. Build must be called after
 * construction to give the page any content.
 */
namespace SolviRix.HH.ANDROID.Source.Pages.Views.Giris;

using Microsoft.Maui.Controls;
using Mopups.Pages;
using System.Threading.Tasks;
using FmgLib.MauiMarkup;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Pages.ViewModels.Giris;
using SolviRix.HH.ANDROID.Source.Components;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui;
using System.Runtime.CompilerServices;

public class GirisPaletOkut_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    /// <summary>
    /// Supplies both the binding source and the entry controls that the layout places, so their
    /// state lives in the view model rather than in this page.
    /// </summary>
    GirisPaletOkut_VM viewModel;
    TaskCompletionSource<bool> isComplete;

    /// <summary>
    /// The ref parameter is only read, so the page, the view model and the caller all hold one
    /// TaskCompletionSource instance.
    /// </summary>
    public GirisPaletOkut_Page(GirisPaletOkut_VM viewModel, ref TaskCompletionSource<bool> isComplete)
    {
        this.viewModel = viewModel;
        // Set before Build runs, so path bindings such as LPalet and LblSKUKod resolve against
        // this view model.
        BindingContext = viewModel;
        this.InitializeHotReload();
        this.isComplete = isComplete;
        viewModel.isComplete = isComplete;
    }
    
    /// <summary>
    /// Being async void, the caller cannot await it. Content stays unset until Init finishes, and
    /// an exception from Init is not returned to the caller.
    /// </summary>
    public async void Build()
    {
        await this.viewModel.Init();
        // The outer grid has nine equal star rows, one per child row index from 0 to 8, so each
        // row gets a ninth of the height left after the padding of 10.
        var pageContent =
            new ScrollView
            {
                Content =
                         new Grid
                         {
                            Children =
                            {
                                new Grid
                                {
                                    // Label and palette entry share this row 30:70; in a
                                    // 300-unit-wide grid, for example, the label column gets 90
                                    // and the entry column 210.
                                    Children =
                                    {
                                        new MyLabel("LblPalet")
                                            .Row(0).Column(0)
                                            .Text(path => path.Path(nameof(viewModel.LPalet))),
                                        viewModel.edtPaletNo
                                            .Row(0).Column(1)
                                    }
                                }.RowDefinitions(e => e.Star(1))
                                .ColumnDefinitions(e => e.Star(30).Star(70))
                                .Row(0)
                                .Column(0),
                                new MyLabel("SKUKod")
                                        .HorizontalOptions(LayoutOptions.Center)
                                        .Text(path => path.Path(nameof(viewModel.LblSKUKod)))
                                        .Row(1).Column(0),
                                new MyLabel("SKUTanim")
                                        .HorizontalOptions(LayoutOptions.Start)
                                        .Text(path => path.Path(nameof(viewModel.LblSKUTan)))
                                        .Row(2).Column(0),
                                new Grid
                                {
                                    Children =
                                    {
                                        viewModel.edtMiktar
                                            .Row(0).Column(0),
                                        viewModel.edtToplam
                                            .Row(0).Column(1)
                                    }
                                }.RowDefinitions(e => e.Star(1))
                                .ColumnDefinitions(e => e.Star(1).Star(1))
                                .Row(3)
                                .Column(0),
                                new MyLabel("SeriOkutLabel")
                                        .HorizontalOptions(LayoutOptions.Center)
                                        .Text(path => path.Path(nameof(viewModel.LSeri)))
                                        .Row(4).Column(0),
                                viewModel.edtSeri1.Row(5).Column(0),
                                viewModel.edtSeri2.Row(6).Column(0),
                                viewModel.edtSeri3.Row(7).Column(0),
                                new MyOkCancelPanel(viewModel.OkButtonLabel,
                                                    viewModel.CancelButtonLabel,
                                                    viewModel.OkButton_ClickedCommand,
                                                    viewModel.CancelButton_ClickedCommand)
                                .Row(8).Column(0)
                            }, 
                         }.RowDefinitions(e => e.Star(1).Star(1).Star(1).Star(1).Star(1).Star(1).Star(1).Star(1).Star(1))
                          .ColumnDefinitions(e => e.Star(1))
            }.BackgroundColor(Colors.White)
             .FillHorizontal()
             .FillVertical()
             .Padding(10);
            
        // Replaces any earlier content, so calling Build again rebuilds the whole tree from the
        // current view model.
        Content = pageContent;
    }
}
