/*
 * A bold 18-point entry that shows yellow text on black while focused. On each text change it
 * records whether the change looks like typing one character at a time.
 */
using Microsoft.Maui.Graphics;

using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyEntry : Entry, IMyComponent
{
    public string Name;
    public bool IsManuelEntry = false;
    /// <summary>
    /// The height is public and constant, so other layouts can size rows to match an entry.
    /// </summary>
    public const int ENTRY_HEIGHT = 40;
    public MyEntry(string Name)
    {
        this.Name = Name;
        this.FontSize = 18;
        this.HeightRequest = ENTRY_HEIGHT;
        this.FontAttributes(FontAttributes.Bold);
        this.BackgroundColor(Colors.White);
        this.Focused += MyEntry_Focused;
        this.Unfocused += MyEntry_Unfocused;
    }
    protected override void OnTextChanged(string oldValue, string newValue)
    {

        // A change counts as manual when both values exist and the text grew by at most one
        // character. For example, '12' to '123' or any deletion counts as manual, while a
        // five-character jump, or the first assignment from null, does not.
        if (newValue is not null && oldValue is not null && newValue.Length - oldValue.Length <= 1)
            IsManuelEntry = true;
        else
            IsManuelEntry = false;

        base.OnTextChanged(oldValue, newValue);
    }

    private void MyEntry_Unfocused(object sender, FocusEventArgs e)
    {
        this.BackgroundColor(Colors.White);
        this.TextColor(Colors.Black);
    }

    private void MyEntry_Focused(object sender, FocusEventArgs e)
    {
        this.BackgroundColor(Colors.Black);
        this.TextColor(Colors.Yellow);
    }

    private void MyEntry_Changed(object sender, FocusEventArgs e)
    {
        this.BackgroundColor(Colors.Black);
        this.TextColor(Colors.Yellow);
    }

    public void Clear() => this.Text(string.Empty);

    public void Visible(bool isVisible) => this.IsVisible(isVisible);

    public void ReadOnly(bool isReadonly) => this.IsReadOnly(isReadonly);

}
