using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace ElreBex.View;

/// <summary>
/// The CPU load of the current sample on a 0 to 100 gauge.
/// </summary>
public partial class GuageChart : Page
{
    public GuageChart()
    {
        InitializeComponent();
        DataContext = App.ServiceProvider!.GetRequiredService<MainViewModel>();
    }
}
