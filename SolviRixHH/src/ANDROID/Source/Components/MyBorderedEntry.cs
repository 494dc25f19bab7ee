/*
 * Wraps one text Entry in a white Border with a grey one-unit stroke and 10-unit rounded corners,
 * placed at the given grid row and column. The constructor wires the entry's focus events to
 * switch between a black box with bold yellow text and the plain white box with black text. It
 * also routes every text change to onTextChanged, which sets IsManuelEntry. setFocus and Clear act
 * directly on the inner entry, and callers read Name, IsManuelEntry and entry as public fields.
 */
using SolviRix.HH.ANDROID.Resources.Styles;
using FmgLib.MauiMarkup;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
using SolviRix.HH.Core.Models.Responses;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Animations;

namespace SolviRix.HH.ANDROID.Source.Components
{
    public class MyBorderedEntry : Border, IMyComponent
    {
        public string Name;
        public bool IsManuelEntry;
        public Entry entry;

        public bool isEnabled;
        public bool isVisible;
        public MyBorderedEntry(string Name, int Row, int Col)
        {
            isEnabled = true;
            isVisible = true;
            this.Name = Name;

            // Size and the enabled and visible flags are copied from the border once, here, before
            // the border has been given any size; later changes to the border do not flow to the
            // entry.
            entry = new Entry()
            {
                FontSize = 26,
                HeightRequest = this.HeightRequest,
                WidthRequest = this.WidthRequest,
                BackgroundColor = Microsoft.Maui.Graphics.Colors.White,
                TextColor = Colors.Black,
                IsEnabled  = base.IsEnabled,
                IsVisible = base.IsVisible,
            };
            // The grid position goes on the border, which is the child the parent grid holds.
            this.Row(Row).Column(Col);
            
            base.BackgroundColor = Microsoft.Maui.Graphics.Colors.White;
            base.StrokeThickness = 1;
            base.Stroke = Microsoft.Maui.Graphics.Colors.Gray;
            base.StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new Microsoft.Maui.CornerRadius(10, 10, 10, 10) };

            entry.Focused += Entry_Focused;
            entry.Unfocused += Entry_Unfocused;
            entry.OnTextChanged((e, args) => onTextChanged(args.NewTextValue, args.OldTextValue));
            // The entry is the border's only content, so the stroke and rounded corners frame the
            // text box.
            this.Content = entry;
        }

        public void onTextChanged(string newValue, string oldValue)
        {
            // Counts a change as typed when the text grows by at most one character. For example,
            // "12" to "123" is a difference of 1, so the result is true, while "12" to "12345" is
            // 3, so it is false. Any deletion gives a negative difference and counts as typed,
            // including Clear emptying "abc" (a difference of -3). A null old or new value makes
            // it false.
            if (newValue != null && oldValue != null && ((newValue.Length - oldValue.Length)<=1) )
                IsManuelEntry = true;
            else
                IsManuelEntry = false;
            
        }

        private void Entry_Unfocused(object? sender, FocusEventArgs e)
        {
            // Reverses every change made in Entry_Focused: the border and entry go back to white,
            // and the text goes back to black and not bold.
            this.BackgroundColor(Microsoft.Maui.Graphics.Colors.White);
            entry.BackgroundColor(Microsoft.Maui.Graphics.Colors.White);
            entry.TextColor = Microsoft.Maui.Graphics.Colors.Black;
            entry.FontAttributes = Microsoft.Maui.Controls.FontAttributes.None;

        }

        /// <summary>
        /// The focused box is drawn as bold yellow text on black so the active field stands out.
        /// Entry_Unfocused restores the plain colours.
        /// </summary>
        private void Entry_Focused(object? sender, FocusEventArgs e)
        {
            base.BackgroundColor = Microsoft.Maui.Graphics.Colors.Black;
            entry.BackgroundColor = Microsoft.Maui.Graphics.Colors.Black;
            entry.TextColor = Microsoft.Maui.Graphics.Colors.Yellow;
            entry.FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold;
        }

        public void setFocus()
        {
            entry.Focus();
        }

        public void Clear()
        {
            entry.Text = string.Empty;
        }

        private void Entry_TextChanged(object? sender, TextChangedEventArgs args)
        {
            onTextChanged(args.NewTextValue, args.OldTextValue);
        }
    }
}
