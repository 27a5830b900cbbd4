/*
 * Page code-behind that only loads its XAML-defined layout and adds no behaviour.
 */
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ElreBex.View;

/// <summary>
/// BITPage.xaml の相互作用ロジック
/// </summary>
public partial class BITPage : Page
{
    public BITPage()
    {
        InitializeComponent();
    }
}
