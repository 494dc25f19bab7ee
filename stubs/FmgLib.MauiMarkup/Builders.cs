// Stand-in for FmgLib.MauiMarkup's helper types: the hot-reload page contract, the binding-path,
// app-theme and grid row/column builders, and Rows/Columns.Define.
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace FmgLib.MauiMarkup;

// A page built in code: Build creates its content; InitializeHotReload runs it.
public interface IFmgLibHotReload
{
    void Build();
}

// `e => e.Path("X")`: a binding to property X of the element's BindingContext.
public sealed class BindingBuilder
{
    string path = Binding.SelfPath;

    public BindingBuilder Path(string path)
    {
        this.path = path;
        return this;
    }

    internal Binding ToBinding() => new(path);
}

// `e => e.OnLight(a).OnDark(b)`: a value that follows the app theme.
public sealed class AppThemeBuilder<TValue>
{
    internal TValue Light, Dark;

    public AppThemeBuilder<TValue> OnLight(TValue value)
    {
        Light = value;
        return this;
    }

    public AppThemeBuilder<TValue> OnDark(TValue value)
    {
        Dark = value;
        return this;
    }
}

// `e => e.Star(15).Absolute(80)`: the sizes of a grid's rows or columns, in order; count repeats one.
public sealed class DefinitionBuilder
{
    internal readonly List<GridLength> Lengths = new();

    public DefinitionBuilder Star(double value = 1, int count = 1) => Add(new GridLength(value, GridUnitType.Star), count);
    public DefinitionBuilder Absolute(double value, int count = 1) => Add(new GridLength(value, GridUnitType.Absolute), count);
    public DefinitionBuilder Auto(int count = 1) => Add(GridLength.Auto, count);

    DefinitionBuilder Add(GridLength length, int count)
    {
        for (int i = 0; i < count; i++)
            Lengths.Add(length);
        return this;
    }
}

public static class Rows
{
    public static RowDefinitionCollection Define(params (double Value, GridUnitType Unit)[] rows)
        => new(rows.Select(r => new RowDefinition(new GridLength(r.Value, r.Unit))).ToArray());
}

public static class Columns
{
    public static ColumnDefinitionCollection Define(params (double Value, GridUnitType Unit)[] columns)
        => new(columns.Select(c => new ColumnDefinition(new GridLength(c.Value, c.Unit))).ToArray());
}
