/*
 * Page code-behind whose constructor only builds the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ElreBex.Structure;

namespace ElreBex.View;

/// <summary>
/// CommunityPage.xaml の相互作用ロジック
/// </summary>
public partial class CommunityPage : Page
{
    public CommunityPage()
    {
        InitializeComponent();
    }
}
