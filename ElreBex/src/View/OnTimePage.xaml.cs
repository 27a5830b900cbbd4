/*
 * WPF page code-behind whose constructor only loads the page's XAML-defined content.
 */
using System.Windows.Controls;

namespace ElreBex.View;

public partial class OnTimePage : Page
{
    public OnTimePage()
    {
        InitializeComponent();
    }
}
