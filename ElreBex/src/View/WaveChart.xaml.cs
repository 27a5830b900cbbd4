/*
 * Redraws two polylines each time the shared view model's sample collection changes. Each sample
 * becomes one point per line: x is its index, and y is its rate scaled against the largest rate
 * present and flipped so that higher rates sit nearer the top.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Extensions.DependencyInjection;

namespace ElreBex.View;

/// <summary>
/// The sent and received rates of the kept samples as two lines, scaled to the largest rate.
/// </summary>
public partial class WaveChart : Page
{
    private readonly MainViewModel vm = App.ServiceProvider!.GetRequiredService<MainViewModel>();

    public WaveChart()
    {
        InitializeComponent();
        DataContext = vm;
        vm.SystemUsageCollection.CollectionChanged += (s, e) => Draw();
    }

    private void Draw()
    {
        var samples = vm.SystemUsageCollection.ToList();
        // The floor of 1 keeps the divisor positive. All-zero rates plot flat at the bottom, and
        // rates below 1 are scaled as if the peak were 1.
        double max = Math.Max(1, samples.Max(m => Math.Max(m.Network_Sent, m.Network_Received)));
        SentLine.Points = Line(samples.Select(m => m.Network_Sent), max);
        ReceivedLine.Points = Line(samples.Select(m => m.Network_Received), max);
    }

    private static PointCollection Line(IEnumerable<double> values, double max)
    {
        // With max 50, a rate of 25 gives y = 50, the peak gives y = 0 and zero gives y = 100.
        return new PointCollection(values.Select((v, i) => new Point(i, 100 - v / max * 100)));
    }
}
