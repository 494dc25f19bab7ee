/*
 * Pairs a picker with a free-text entry in a vertical stack and keeps the two in step. Choosing an
 * item copies its text into the entry, and typing text that exactly matches an item selects that
 * item.
 */
using Mopups.Pages;
using System.Runtime.CompilerServices;
using static FmgLib.MauiMarkup.FmgLibMauiMarkup;

namespace SolviRix.HH.ANDROID.Source.Components;

public class MyEditablePicker : ContentView
{
    public string Name;
    public Entry Entry { get; private set; }
    public Picker Picker { get; private set; }

    public MyEditablePicker(string name, int row, int column, int colSpan)
    {
        // Initialize the Entry and Picker
        Entry = new Entry { Placeholder = "Bir öğe seçin veya yazın" };
        Picker = new Picker { Title = "Bir öğe seçin" };

        // Subscribe to the SelectedIndexChanged event to update the Entry
        Picker.SelectedIndexChanged += (sender, e) =>
        {
            // The -1 check stops a cleared selection, which the text handler below sets, from
            // wiping out what the user typed.
            if (Picker.SelectedIndex != -1)
            {
                Entry.Text = Picker.Items[Picker.SelectedIndex];
            }
        };

        // Subscribe to the TextChanged event to update the Picker
        Entry.TextChanged += (sender, e) =>
        {
            // Matching uses exact, case-sensitive string equality. With items 'Abc' and 'Xyz',
            // typing 'Ab' clears the selection, while typing 'Abc' selects the first item.
            if (Picker.Items.Contains(Entry.Text))
            {
                Picker.SelectedItem = Entry.Text;
            }
            else
            {
                Picker.SelectedIndex = -1;
            }
        };

        // Set up the layout
        Content = new VerticalStackLayout
        {
            Children = { Picker, Entry }
        };

        Entry.Row(row);
        Picker.Row(row);

        Entry.Column(column);
        Picker.Column(column);

        Entry.ColumnSpan(colSpan);
        Picker.ColumnSpan(colSpan);
    }
}
