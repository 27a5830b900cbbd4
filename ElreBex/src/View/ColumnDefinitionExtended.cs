using System.Windows;
using System.Windows.Controls;

namespace ElreBex.View;

/// <summary>
/// A column that can be hidden: while Visible is false its width is coerced to zero, and the
/// width it was given comes back when it is shown again.
/// </summary>
public class ColumnDefinitionExtended : ColumnDefinition
{
    public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
        nameof(Visible), typeof(bool), typeof(ColumnDefinitionExtended),
        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            (d, e) => d.CoerceValue(WidthProperty)));

    static ColumnDefinitionExtended()
    {
        WidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended), new FrameworkPropertyMetadata(
            new GridLength(1, GridUnitType.Star), null,
            (d, baseValue) => ((ColumnDefinitionExtended)d).Visible ? baseValue : new GridLength(0)));
    }

    public bool Visible
    {
        get => (bool)GetValue(VisibleProperty);
        set => SetValue(VisibleProperty, value);
    }
}
