/*
 * WPF page code-behind; its constructor only builds the XAML-declared page content.
 */
using System.Windows.Controls;

namespace ElreBex.View;

public partial class ProfessionalPage : Page
{
    public ProfessionalPage()
    {
        InitializeComponent();
    }
}
