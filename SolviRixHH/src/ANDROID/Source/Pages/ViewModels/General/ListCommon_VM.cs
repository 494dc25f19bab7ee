using CommunityToolkit.Mvvm.ComponentModel;

namespace SolviRix.HH.ANDROID.Source.Pages.ViewModels.General;

/// <summary>
/// A plain text list for ListeleCommon_Page: each row of List is a ListCommon_VM whose item is
/// the row's text.
/// </summary>
public partial class ListCommon_VM : ObservableObject
{
    [ObservableProperty]
    public List<ListCommon_VM> list;

    [ObservableProperty]
    public string btnOK;

    public string item { get; init; }

    public ListCommon_VM(IEnumerable<string> items, string btnOK)
    {
        List = items.Select(s => new ListCommon_VM { item = s }).ToList();
        BtnOK = btnOK;
    }

    ListCommon_VM()
    {
    }
}
