/*
 * Shows a modal popup that asks for one line of text. The constructor stores the caption, prompt,
 * default text, maximum length, case mode and password flag, and Build lays out a frame from them.
 * Callers get the answer by awaiting isComplete, which Build creates. OK removes the popup and
 * completes it with the entry's text, and Cancel removes it and completes it with an empty string.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using SolviRix.HH.ANDROID.Source.Components;
using SolviRix.HH.ANDROID.Source.Pages.Abstract;
using SolviRix.HH.ANDROID.Source.Services.Abstract;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Interfaces;
using Mopups.Pages;
using System;
using System.Threading.Tasks;

namespace SolviRix.HH.ANDROID.Source.Pages.Views;

public class InputBox_Page : PopupPage, IFmgLibHotReload, IPageModel
{
    private readonly IPopupNavigation popupService;
    IResourcesService resources;
    /// <summary>
    /// Null until Build runs. Each call to Build replaces it with a new source, and the button
    /// handlers read the field at click time, so only the most recent source receives a result.
    /// </summary>
    public TaskCompletionSource<string> isComplete;

    private string Message, Caption, Prompt, DefaultValue;
    /// <summary>
    /// DataLen becomes the entry's MaxLength, and CharCase selects its text transform.
    /// </summary>
    private int DataLen, CharCase;
    private bool IsPassword;

    /// <summary>
    /// The parameters share names with the fields, so the assignments need this. to reach the
    /// fields; no layout is built here.
    /// </summary>
    public InputBox_Page(IPopupNavigation popupService, IResourcesService resources, string Caption, string Prompt, string DefaultValue, int DataLen, int CharCase, bool IsPassword)
    {
        this.popupService = popupService;
        this.resources = resources;

        // Tapping the dimmed background does not close the popup, so the answer comes from OK or
        // Cancel rather than an outside tap.
        CloseWhenBackgroundIsClicked = false; 
        this.BackgroundColor(AppColors.PopupBackground);

        this.Caption = Caption;
        this.Prompt = Prompt;
        this.DefaultValue = DefaultValue;
        this.DataLen = DataLen;
        this.CharCase = CharCase;
        this.IsPassword = IsPassword;

        this.InitializeHotReload();
    }

    async public void Build()
    {
        // Created before any button exists, so neither handler can complete a stale or null
        // source.
        isComplete = new TaskCompletionSource<string>();            

        // The entry shares row 1 with the prompt label, and typing stops at DataLen characters.
        MyEntry textEntry = new("Giris") { MaxLength = DataLen };

        // CharCase 1 forces uppercase, 2 lowercase, and 0 leaves the text as typed.
        Content = new Frame()
                    .HeightRequest(300)
                    .WidthRequest(600)
                    .BackgroundColor(Colors.White)
                    .Content(new Grid { ColumnSpacing = 10 }
                    .RowDefinitions(e => e.Star(1).Star(1).Star(1))
                    .ColumnDefinitions(e => e.Star(1).Star(1))
                    .Children(
                    new MyLabel("Caption").Text(Caption).FontSize(12).HorizontalOptions(LayoutOptions.Center).VerticalOptions(LayoutOptions.Center).Row(0).Column(0).ColumnSpan(2),
                    new MyLabel("Prompt").Text(Prompt).FontSize(16).HorizontalOptions(LayoutOptions.Center).VerticalOptions(LayoutOptions.Center).Row(1).Column(0).ColumnSpan(2),
                    textEntry.Row(1).Column(0).ColumnSpan(2).Text(DefaultValue).IsPassword(IsPassword).TextTransform(CharCase == 1 ? Microsoft.Maui.TextTransform.Uppercase : CharCase == 2 ? Microsoft.Maui.TextTransform.Lowercase : Microsoft.Maui.TextTransform.Default),
                    new Button().Text(resources.GetMessage("btnOk")).FontSize(16).Row(2).Column(0).HeightRequest(50).BackgroundColor(AppColors.BtnOk).ImageSource(new FontImageSource { FontFamily = "FAS", Glyph = AppIcons.btnOk })
                    .OnClicked(async (e, args) => { IsEnabled = false; await popupService.PopAsync(true); isComplete.SetResult(textEntry.Text); }),
                    new Button().Text(resources.GetMessage("btnCancel")).FontSize(16).ImageSource(new FontImageSource { FontFamily = "FAS", Glyph = AppIcons.btnCancel }).HeightRequest(50).Row(2).Column(1).BackgroundColor(AppColors.BtnCancel)
                    .OnClicked(async (e, args) => { IsEnabled = false; await popupService.PopAsync(true); isComplete.SetResult(""); })
                    ));

        // Build is async void, so callers await isComplete; it waits here until OK or Cancel sets
        // the result, and each handler disables the popup (a second tap is ignored) and removes it
        // before setting it.
        await isComplete.Task;
    }
}    
