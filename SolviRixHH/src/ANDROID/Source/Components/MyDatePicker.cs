/*
 * A date picker with bold 18-point text, a 40-unit height and dd.MM.yyyy display. It switches to
 * yellow text on black while focused and back to black on white when focus leaves.
 */
using Microsoft.Maui.Graphics;

using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyDatePicker : DatePicker
{
    public string Name;

    public MyDatePicker(string Name)
    {
        this.Name = Name;
        this.FontSize = 18;
        this.HeightRequest = 40;
        this.FontAttributes(FontAttributes.Bold);
        this.BackgroundColor(Colors.White);
        // The focus handlers are attached once, here; from then on the colours they set replace
        // the white background applied just above.
        this.Focused += MyDatePicker_Focused;
        this.Unfocused += MyDatePicker_Unfocused;
        this.Format("dd.MM.yyyy");
    }

    private void MyDatePicker_Unfocused(object sender, FocusEventArgs e)
    {
        this.BackgroundColor = Colors.White;
        this.TextColor = Colors.Black;
    }

    private void MyDatePicker_Focused(object sender, FocusEventArgs e)
    {
        this.BackgroundColor = Colors.Black;
        this.TextColor = Colors.Yellow;
    }

    private void MyDatePicker_Changed(object sender, FocusEventArgs e)
    {
        this.BackgroundColor = Colors.Black;
        this.TextColor = Colors.Yellow;
    }

    /// <summary>
    /// Clear resets Date to DateTime.MinValue, the smallest DateTime, rather than to a real
    /// calendar date.
    /// </summary>
    public void Clear() => this.Date = DateTime.MinValue;

    public void Visible(bool isVisible) => this.IsVisible(isVisible);

}
