/*
 * Page code-behind that adapts the layout to its size. One handler scales the clock font and shows
 * or hides the CPU, RECV and SEND headers based on the clock's height. Another shows table columns
 * based on the available width.
 */
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Interop;

namespace ElreBex.View;

/// <summary>
/// MainPage.xaml の相互作用ロジック
/// </summary>
public partial class MainPage : Page
{
    public MainPage()
    {
        InitializeComponent();
    }
    private void DigitalClock_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        int height = 100;
        int width = 200;
        int fontBase = 45;

        double newHeight, newWidth;

        // Each scale factor is relative to a 200x100 reference size.
        newHeight = e.NewSize.Height / height;

        newWidth = e.NewSize.Width / width;

        // The smaller factor keeps the text fitting in both directions. For example, 300x80 gives
        // 1.5 and 0.8, so the font becomes 0.8 × 45 = 36.
        double newSmall = Math.Min(newHeight, newWidth);

        // The cast truncates the size, and the floor of 22 applies once the factor drops below
        // about 0.49.
        ClockDigit.FontSize = Math.Max(22, (int)(fontBase * newSmall));

        // The headers hide below a height of 80 (0.8 of the reference), whatever the width.
        if (newHeight < 0.8)
        {
            CPU_Header.Visibility = Visibility.Hidden;
            RECV_Header.Visibility = Visibility.Hidden;
            SEND_Header.Visibility = Visibility.Hidden;
        }
        else
        {
            CPU_Header.Visibility = Visibility.Visible;
            RECV_Header.Visibility = Visibility.Visible;
            SEND_Header.Visibility = Visibility.Visible;
        }
    }
    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // 120 units are reserved, and each optional column needs 40. For example, a width of 220
        // leaves 100, which is at least 80 but under 120, so RECV hides while SEND and CPU stay.
        double actualWidth = e.NewSize.Width - 120;
        const double ColumnsWidth = 40;

        if (actualWidth >= ColumnsWidth * 3)
        {
            // ４カラム目表示
            RECV_Column.Visible = true;

            // ３カラム目表示
            SEND_Column.Visible = true;

            // ２カラム目表示
            CPU_Column.Visible = true;

        }
        else if (actualWidth < ColumnsWidth * 3 && actualWidth >= ColumnsWidth * 2)
        {
            // ４カラム目非表示
            RECV_Column.Visible = false;

            // ３カラム目表示
            SEND_Column.Visible = true;

            // ２カラム目表示
            CPU_Column.Visible = true;
        }
        else if (actualWidth < ColumnsWidth * 2 && actualWidth >= ColumnsWidth)
        {
            // ４カラム目非表示
            RECV_Column.Visible = false;

            // ３カラム目非表示
            SEND_Column.Visible = false;

            // ２カラム目表示
            CPU_Column.Visible = true;
        }
        else if (actualWidth < ColumnsWidth)
        {
            // ４カラム目非表示
            RECV_Column.Visible = false;

            // ３カラム目非表示
            SEND_Column.Visible = false;

            // ２カラム目非表示
            CPU_Column.Visible = false;
        }
    }
}
