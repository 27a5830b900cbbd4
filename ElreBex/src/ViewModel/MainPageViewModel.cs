/*
 * Gives the page formatted text for the current system-monitor sample, plus three visibility
 * toggles. The constructor subscribes once to the sample object of the MainViewModel taken from
 * the service provider. Each property-change name from that object is mapped to the one label
 * built from it, so bindings re-read only that label. Labels are computed on every read and never
 * stored.
 */
using System.ComponentModel;
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.DependencyInjection;

namespace ElreBex.ViewModel
{
    /// <summary>
    /// What MainPage shows of the MainViewModel's current sample, and which of its columns are
    /// shown.
    /// </summary>
    public class MainPageViewModel : ObservableObject
    {
        /// <summary>
        /// App.ServiceProvider must be built before this class is constructed.
        /// </summary>
        private readonly MainViewModel main = App.ServiceProvider!.GetRequiredService<MainViewModel>();
        private bool cpuVisible = true;
        private bool sendVisible = true;
        private bool recvVisible = true;

        public MainPageViewModel()
        {
            main.SystemMonitorValue.PropertyChanged += SystemMonitorValue_PropertyChanged;
        }

        /// <summary>
        /// Read afresh on every access, while the event handler stays attached to the instance
        /// present at construction.
        /// </summary>
        private SystemMonitor Value => main.SystemMonitorValue;

        public string NowTime => Value.Clock.ToString("HH:mm:ss");
        /// <summary>
        /// Formatted with the current culture, to one decimal place: a CPU value of 12.345 shows as
        /// "CPU 12.3 %".
        /// </summary>
        public string CpuLabel => $"CPU {Value.PC_CPU:0.0} %";
        public string SendLabel => $"SEND {Value.Network_Sent:0.0} Kbps";
        public string ReceiveLabel => $"RECV {Value.Network_Received:0.0} Kbps";
        public Brush NowColor { get; } = Brushes.WhiteSmoke;

        /// <summary>
        /// SetProperty raises a change only when the new value differs from the stored one.
        /// </summary>
        public bool CpuVisible { get => cpuVisible; set => SetProperty(ref cpuVisible, value); }
        public bool SendVisible { get => sendVisible; set => SetProperty(ref sendVisible, value); }
        public bool RecvVisible { get => recvVisible; set => SetProperty(ref recvVisible, value); }

        private void SystemMonitorValue_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property name are ignored, because no label here is built from
            // them.
            switch (e.PropertyName)
            {
                case nameof(SystemMonitor.Clock): OnPropertyChanged(nameof(NowTime)); break;
                case nameof(SystemMonitor.PC_CPU): OnPropertyChanged(nameof(CpuLabel)); break;
                case nameof(SystemMonitor.Network_Sent): OnPropertyChanged(nameof(SendLabel)); break;
                case nameof(SystemMonitor.Network_Received): OnPropertyChanged(nameof(ReceiveLabel)); break;
            }
        }
    }
}
