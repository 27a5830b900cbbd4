/*
 * Drives a monitoring window. A one-second dispatcher timer samples total CPU load and summed
 * network traffic into a current SystemMonitor value and a rolling history of at most 100
 * snapshots. At a whole minute past NextUpdatedTime it queries an NTP server and sets the Windows
 * clock. When APP.IsWiseHomeSet holds, it loads a Launcher schedule from a compressed JSON file,
 * and while Launcher_IsRun is true each tick compares the clock with the armed start and stop
 * times to kill and relaunch ElreBex_AutoTest.exe. Closing saves opacity and sync interval to
 * Settings before the application shuts down.
 */
namespace ElreBex
{
    using CommunityToolkit.Mvvm.ComponentModel;
    using CommunityToolkit.Mvvm.Input;
    using GuerrillaNtp;
    using Meziantou.Framework.WPF.Collections;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.Json;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using ElreBex.Properties;
    using ElreBex.Structure;
    using System.Threading.Tasks;

    public class MainViewModel : ObservableRecipient
    {
        /// <summary>
        /// Signature of the OnTimeCallback hook, called with no arguments after each scheduled or
        /// forced time sync.
        /// </summary>
        internal delegate void UpdateCallback();

        /// <summary>
        /// History bound to the view, trimmed to 100 entries by GetAllPerformanceInfo; replacing it
        /// also raises change notifications for the Timer and TimerText names from
        /// PropertyChangeArgs.
        /// </summary>
        public ConcurrentObservableCollection<SystemMonitor> SystemUsageCollection
        {
            get => _SystemUsageCollection;
            set
            {
                if (Equals(_SystemUsageCollection, value))
                    return;
                _SystemUsageCollection = value;
                OnPropertyChanged(PropertyChangeArgs.Timer);
                OnPropertyChanged(PropertyChangeArgs.TimerText);
                OnPropertyChanged(nameof(SystemUsageCollection));
            }
        }
        /// <summary>
        /// Optional hook that is null-checked before each call, so leaving it unset only skips the
        /// notification.
        /// </summary>
        internal UpdateCallback? OnTimeCallback;
        private ConcurrentObservableCollection<SystemMonitor> _SystemUsageCollection = new();
        /// <summary>
        /// The setter notifies Timer, TimerText, Mode and Schedule rather than its own name, and
        /// runs only when the whole object is replaced, not when one of its members changes.
        /// </summary>
        public SystemMonitor SystemMonitorValue
        {
            get => _SystemMonitorValue;
            set
            {
                if (Equals(_SystemMonitorValue, value))
                    return;
                _SystemMonitorValue = value;
                OnPropertyChanged(PropertyChangeArgs.Timer);
                OnPropertyChanged(PropertyChangeArgs.TimerText);
                OnPropertyChanged(PropertyChangeArgs.Mode);
                OnPropertyChanged(PropertyChangeArgs.Schedule);
            }
        }
        private SystemMonitor _SystemMonitorValue = new();
        //개인 정보 INFO(CPU,RAM)
        private PerformanceCounter _pc = new PerformanceCounter("Processor", "% Processor Time", "_Total");
        /// <summary>
        /// Its instance names, one per network interface, are read once at construction, so only
        /// interfaces present then are sampled.
        /// </summary>
        private PerformanceCounterCategory _pcNetWorks = new PerformanceCounterCategory("Network Interface");

        /// <summary>
        /// Win32 call that sets the clock from a UTC SYSTEMTIME and returns false on failure, for
        /// example when the process lacks the right to change the system time.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        public static extern bool SetSystemTime(ref SYSTEMTIME st);
        /// <summary>
        /// Parallel arrays: pcReceived[i] and pcSent[i] count bytes for NetInstanceNames[i], and
        /// the counter arrays exist only when at least one interface was found.
        /// </summary>
        string[] NetInstanceNames;
        PerformanceCounter[] pcReceived;
        PerformanceCounter[] pcSent;
        /// <summary>
        /// Runs at Background priority on the application dispatcher, so Timer_Tick executes on the
        /// UI thread and can set bound properties directly.
        /// </summary>
        DispatcherTimer timer;
        /// <summary>
        /// Holds the last result of GetProcessesByName and is overwritten by both LauncherKill and
        /// CheckLauncherProc.
        /// </summary>
        Process[] processes;
        /// <summary>
        /// Each read returns a new RelayCommand around the method; raising a change for one of
        /// these names, as the LauncherSetting setter does, makes bindings fetch a fresh instance.
        /// </summary>
        public ICommand CloseApplicationCommand => new RelayCommand(CloseApplication);
        public ICommand ShowInfoCommand => new RelayCommand(ShowInfo);

        public ICommand CloseCommand => new RelayCommand(Close);
        public ICommand SetTopMostCommand => new RelayCommand(SetTopMost);

        public ICommand ConfigLauncherCommand => new RelayCommand(ShowLauncherSetting);
        public ICommand RefreshSetCommand => new RelayCommand(RefreshSet);
        public ICommand StartLauncherCommand => new RelayCommand(SetLauncherStart);
        public ICommand StopLauncherCommand => new RelayCommand(SetLauncherStop);

        /// <summary>
        /// Replacing the schedule object notifies the derived Launcher_IsRun and
        /// Launcher_IsRunButtonEnable and the command properties; changes made inside the existing
        /// Launcher raise none of these notifications here.
        /// </summary>
        public Launcher LauncherSetting
        {
            get => _LauncherSetting;
            set
            {
                if (Equals(_LauncherSetting, value))
                    return;
                _LauncherSetting = value;
                OnPropertyChanged(nameof(RefreshSetCommand));
                OnPropertyChanged(nameof(LauncherSetting));
                OnPropertyChanged(nameof(Launcher_IsRun));
                OnPropertyChanged(PropertyChangeArgs.Timer);
                OnPropertyChanged(PropertyChangeArgs.TimerText);
                OnPropertyChanged(nameof(Launcher_IsRunButtonEnable));
                OnPropertyChanged(nameof(StartLauncherCommand));
                OnPropertyChanged(nameof(StopLauncherCommand));
            }
        }
        private Launcher _LauncherSetting = new();

        public bool Launcher_IsRun => LauncherSetting.Launcher_IsRun;
        /// <summary>
        /// The start button is enabled only when the launcher is not running and the Launcher
        /// reports CanRun.
        /// </summary>
        public bool Launcher_IsRunButtonEnable => !LauncherSetting.Launcher_IsRun && LauncherSetting.CanRun;
        /// <summary>
        /// Order matters: defaults come from Settings, counters exist before the timer can tick,
        /// and the synchronous SyncTime runs before the next due time is computed.
        /// </summary>
        public MainViewModel()
        {

            // Non-positive stored values fall back to defaults: opacity 80 and a sync interval of
            // 5 minutes.
            SystemMonitorValue.UserSetOpacity = Settings.Instance.WindowOpacity > 0 ? Settings.Instance.WindowOpacity : 80;
            SystemMonitorValue.TimeSyncInterval = Settings.Instance.TimeSyncInterval > 0 ? Settings.Instance.TimeSyncInterval : 5;
            SystemMonitorValue.Version = Assembly.GetEntryAssembly().GetName().Version.ToString();
            GetClassForTypePerfCounters();
            timer = new DispatcherTimer(DispatcherPriority.Background, System.Windows.Application.Current.Dispatcher);
            timer.Tick += new EventHandler(Timer_Tick);
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Start();
            SyncTime();

            DateTime dtm = DateTime.Now;
            // Subtracting the ticks past the whole minute truncates to the minute: 10:07:42.300
            // becomes 10:07:00, and with an interval of 5 the next sync is due at 10:12:00.
            dtm = dtm.AddTicks(-(dtm.Ticks % TimeSpan.TicksPerMinute));
            SystemMonitorValue.NextUpdatedTime = dtm.AddMinutes(SystemMonitorValue.TimeSyncInterval);

            // ReadLauncherSetData runs first and returns false without a home path, so the
            // schedule is armed at startup only when a home path exists and 시작예약 is set.
            if (ReadLauncherSetData() && LauncherSetting.시작예약)
            {
                SetLauncherStart();
            }
        }
        private void CloseApplication()
        {
            Close();
        }
        /// <summary>
        /// Shows the splash on its own STA thread with its own dispatcher loop, independent of the
        /// main window's dispatcher.
        /// </summary>
        private void ShowInfo()
        {
            Thread thread = new Thread(() =>
            {
                // A dispatcher context lets awaits inside the splash window resume on this thread
                // rather than on the thread pool.
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
                SplashView? splash = new SplashView(false);
                splash.Closed += (s, e) =>
                {
                    // Shutting this thread's dispatcher ends Dispatcher.Run and so the thread; the
                    // null assignment goes through Invoke, so this thread waits until the main
                    // thread has run it.
                    Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                    System.Windows.Application.Current.Dispatcher.Invoke(() => splash = null);
                };
                splash.Show();
                Dispatcher.Run();
            });
            // WPF windows need an STA thread, and IsBackground lets the process exit while the
            // splash is still open.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }
        private void Close()
        {
            SaveSettingsAndShutdown();
        }
        /// <summary>
        /// The handler is removed and the timer stopped first so no tick runs during shutdown;
        /// opacity and interval are persisted before Shutdown.
        /// </summary>
        private void SaveSettingsAndShutdown()
        {
            timer.Tick -= new EventHandler(Timer_Tick);
            timer.Stop();
            Settings.Instance.TimeSyncInterval = SystemMonitorValue.TimeSyncInterval;
            Settings.Instance.WindowOpacity = SystemMonitorValue.UserSetOpacity;
            Settings.Instance.Save();
            System.Windows.Application.Current.Shutdown();
        }
        private void SetTopMost()
        {
            SystemMonitorValue.IsTopMost_Window = !SystemMonitorValue.IsTopMost_Window;
        }

        /// <summary>
        /// Sampling runs first because it also refreshes Clock, which the sync decision and the
        /// schedule check then read.
        /// </summary>
        async void Timer_Tick(object obj, EventArgs e)
        {
            GetAllPerformanceInfo();

            DateTime dtm = SystemMonitorValue.Clock;
            // A sync needs a tick on second 0 at or after the due time; if no tick lands on second
            // 0 in that minute, the sync waits for a later minute.
            if (dtm.Second == 0 && SystemMonitorValue.Clock >= SystemMonitorValue.NextUpdatedTime)
            {
                SyncTime();

                // The next due time comes from the clock sampled before SyncTime, truncated to the
                // minute: at 10:12:00 with interval 5 it becomes 10:17:00.
                DateTime next = SystemMonitorValue.Clock;
                next = next.AddTicks(-(next.Ticks % TimeSpan.TicksPerMinute));
                SystemMonitorValue.NextUpdatedTime = next.AddMinutes(SystemMonitorValue.TimeSyncInterval);

                if (OnTimeCallback != null)
                {
                    OnTimeCallback();
                }
            }

            // Schedule checks run only with a home path set and while LauncherSetting reports
            // Launcher_IsRun, read afresh on every tick.
            if (APP.IsWiseHomeSet)
            {
                if (Launcher_IsRun)
                {
                    // The timer does not wait for this awaited check, so several ticks may run it
                    // while an earlier one is still in its delay; an error inside reaches the
                    // dispatcher's handler.
                    await CheckLauncherSchedule(SystemMonitorValue.Clock);
                }
            }
        }
        /// <summary>
        /// Forces an immediate sync, re-bases the next due time on the current Clock truncated to
        /// the minute as Timer_Tick does, and fires OnTimeCallback.
        /// </summary>
        internal void TriggerOnTime(string ss)
        {
            DateTime dtm;
            SyncTime();
            dtm = SystemMonitorValue.Clock;
            dtm = dtm.AddTicks(-(dtm.Ticks % TimeSpan.TicksPerMinute));
            SystemMonitorValue.NextUpdatedTime = dtm.AddMinutes(SystemMonitorValue.TimeSyncInterval);
            if (OnTimeCallback != null)
            {
                OnTimeCallback();
            }
        }
        /// <summary>
        /// Percent-based counters such as Processor Time report 0 on their first NextValue call,
        /// since they need two samples, so CPU values become meaningful from the second tick.
        /// </summary>
        void GetAllPerformanceInfo()
        {
            float receivedBytes = 0.0f, sentBytes = 0.0f;
            SystemMonitorValue.Clock = DateTime.Now;
            SystemMonitorValue.PC_CPU = _pc.NextValue();

            // With zero interfaces the array is empty and both loops add nothing.
            if (NetInstanceNames != null)
            {
                for (int i = 0; i < NetInstanceNames.Length; i++)
                {
                    receivedBytes += pcReceived[i].NextValue();
                }

                //수신: 초당 바이트 수를 8로 곱하고, 1024로 나누어 Kbps 단위로 변환합니다.
                float receiveRateKbps = 8 * (receivedBytes / 1024);
                // For 128000 bytes/s summed over all interfaces: 128000 / 1024 = 125, times 8 =
                // 1000 Kbps, rounded to one decimal.
                SystemMonitorValue.Network_Received = (float)Math.Round(receiveRateKbps, 1);

                for (int i = 0; i < NetInstanceNames.Length; i++)
                {
                    sentBytes += pcSent[i].NextValue();
                }
            }

            //송신 초당 바이트 수를 8로 곱하고, 1024로 나누어 Kbps 단위로 변환합니다.
            float sendRateKbps = 8 * (sentBytes / 1024);
            // sentBytes stays 0 when NetInstanceNames is null, so the sent value is then 0.
            SystemMonitorValue.Network_Sent = (float)Math.Round(sendRateKbps, 1);

            // Dropping the oldest entry before adding keeps at most 100 samples, about the last
            // 100 seconds at one tick per second.
            if (SystemUsageCollection.Count >= 100)
                SystemUsageCollection.RemoveAt(0);
            // Each tick adds a snapshot of its sampled values, so every entry keeps its own sample.
            SystemUsageCollection.Add(new SystemMonitor
            {
                Clock = SystemMonitorValue.Clock,
                PC_CPU = SystemMonitorValue.PC_CPU,
                Network_Sent = SystemMonitorValue.Network_Sent,
                Network_Received = SystemMonitorValue.Network_Received
            });
        }
        /// <summary>
        /// Builds one received and one sent counter per interface, aligned by index with
        /// NetInstanceNames as GetAllPerformanceInfo expects.
        /// </summary>
        void GetClassForTypePerfCounters()
        {
            ///Network Characteristics
            //Instances represent (can be multiple) Network Interface Cards in your computer                
            NetInstanceNames = _pcNetWorks.GetInstanceNames();

            if (NetInstanceNames.Length > 0)
            {
                pcReceived = new PerformanceCounter[NetInstanceNames.Length];
                pcSent = new PerformanceCounter[NetInstanceNames.Length];
            }

            if (NetInstanceNames.Length > 0)
            {
                for (int i = 0; i < NetInstanceNames.Length; i++)
                {
                    //Use the Received Bytes/sec Performance Counter
                    pcReceived[i] = new PerformanceCounter("Network Interface", "Bytes Received/sec", NetInstanceNames[i]);

                    //Use the Sent Bytes/sec Performance Counter
                    pcSent[i] = new PerformanceCounter("Network Interface", "Bytes Sent/sec", NetInstanceNames[i]);

                }
            }
        }
        /// <summary>
        /// Queries the NTP server synchronously on the calling thread, which from Timer_Tick is the
        /// UI thread, and applies the returned correction; any exception is swallowed and the clock
        /// is left unchanged.
        /// </summary>
        static void SyncTime()
        {
            try
            {
                var ntp = new NtpClient("time.bora.net");
                var result = ntp.Query();

                // CorrectionOffset is the amount the NTP reply says to add to the local clock, so
                // adding it to DateTime.Now gives the corrected local time.
                var curTime = DateTime.Now + result.CorrectionOffset;
                // SetSystemTime expects UTC, so the corrected local time is converted with the
                // machine's own time zone.
                var utcTime = curTime.ToUniversalTime();

                SYSTEMTIME st = new();
                st.wYear = (ushort)utcTime.Year;
                st.wMonth = (ushort)utcTime.Month;
                // DayOfWeek casts to 0 for Sunday through 6 for Saturday, the same numbering
                // SYSTEMTIME uses.
                st.wDayOfWeek = (ushort)utcTime.DayOfWeek;
                st.wDay = (ushort)utcTime.Day;

                st.wHour = (ushort)utcTime.Hour;
                st.wMinute = (ushort)utcTime.Minute;
                st.wSecond = (ushort)utcTime.Second;
                st.wMilliseconds = (ushort)utcTime.Millisecond;

                SetSystemTime(ref st);
            }
            catch { }
        }
        /// <summary>
        /// Keeps one settings window: the first call creates it with this view model as
        /// DataContext, later calls restore and focus it.
        /// </summary>
        private void ShowLauncherSetting()
        {
            if (!APP.IsWiseHomeSet)
                return;

            if (launcherSettingWindow is null)
            {
                launcherSettingWindow = new LauncherSettingView { DataContext = this };
                launcherSettingWindow.Show();
            }
            else
            {
                launcherSettingWindow.Visibility = Visibility.Visible;
                if (launcherSettingWindow.WindowState == WindowState.Minimized)
                    launcherSettingWindow.WindowState = WindowState.Normal;
                launcherSettingWindow.Activate();
            }
        }
        internal LauncherSettingView launcherSettingWindow;
        /// <summary>
        /// Returns false only without a home path; otherwise true, whether settings came from the
        /// file or from the Launcher's own ReadSetData.
        /// </summary>
        private bool ReadLauncherSetData()
        {
            if (APP.IsWiseHomeSet)
            {
                // APP.WiseHome is concatenated directly, so it must already end with a path
                // separator.
                string FilePath = @$"{APP.WiseHome}Bin\LauncherUIData.ElreBex";

                if (File.Exists(FilePath))
                {
                    // The file holds text that Decompress turns back into JSON;
                    // SaveLauncherSettingsAsync writes it with the matching Compress, so both must
                    // stay in step.
                    string JsonString = TextCodec.Decompress(File.ReadAllText(FilePath));
                    if (JsonString is not null)
                        LauncherSetting = (Launcher)JsonSerializer.Deserialize(JsonString, typeof(Launcher));

                }
                else
                {
                    //런처 설정값이 없을 경우, 기본 설정으로 런처 정보를 읽는다.
                    LauncherSetting.ReadSetData();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes to the same path ReadLauncherSetData reads, without checking IsWiseHomeSet.
        /// </summary>
        internal async Task SaveLauncherSettingsAsync()
        {
            if (LauncherSetting is not null)
            {
                string FilePath = @$"{APP.WiseHome}Bin\LauncherUIData.ElreBex";
                string JsonString = TextCodec.Compress(JsonSerializer.Serialize(LauncherSetting));

                await TextCodec.WriteTextFileAsync(FilePath, JsonString);
            }
        }
        private void RefreshSet()
        {
            LauncherSetting.RefreshSetData();
        }
        /// <summary>
        /// Arms start and stop independently: each enabled one sets Launcher_IsRun and picks the
        /// next occurrence of its time of day; with neither enabled, Launcher_IsRun is left as it
        /// was.
        /// </summary>
        private void SetLauncherStart()
        {
            if (APP.IsWiseHomeSet)
            {
                if (LauncherSetting.시작예약)
                {
                    LauncherSetting.Launcher_IsRun = true;

                    TimeSpan targetTime, nowTime;

                    targetTime = LauncherSetting.시작시간.TimeOfDay;
                    nowTime = DateTime.Now.TimeOfDay;
                    // Only the time of day counts: at 14:30 a target of 18:00 arms today 18:00, a
                    // target of 09:00 arms tomorrow 09:00, and an equal time arms today.
                    if (targetTime >= nowTime)
                    {
                        LauncherSetting.자동재시작시간 = DateTime.Today.Add(targetTime);
                    }
                    else
                    {
                        LauncherSetting.자동재시작시간 = DateTime.Today.AddDays(1).Add(targetTime);
                    }
                }

                if (LauncherSetting.종료예약)
                {
                    LauncherSetting.Launcher_IsRun = true;

                    TimeSpan targetTime;
                    TimeSpan nowTime;

                    targetTime = LauncherSetting.종료시간.TimeOfDay;
                    nowTime = DateTime.Now.TimeOfDay;
                    if (targetTime >= nowTime)
                    {
                        LauncherSetting.자동종료시간 = DateTime.Today.Add(targetTime);
                    }
                    else
                    {
                        LauncherSetting.자동종료시간 = DateTime.Today.AddDays(1).Add(targetTime);
                    }
                }
            }
        }
        /// <summary>
        /// DateTime.MaxValue works as a never-due marker, so no clock reading reaches either time
        /// until SetLauncherStart arms them again.
        /// </summary>
        private void SetLauncherStop()
        {
            LauncherSetting.Launcher_IsRun = false;
            LauncherSetting.자동재시작시간 = DateTime.MaxValue;
            LauncherSetting.자동종료시간 = DateTime.MaxValue;
        }
        /// <summary>
        /// startTime is the tick's clock; a due start kills, waits, starts the program and re-arms,
        /// while a due stop only kills and re-arms.
        /// </summary>
        private async Task CheckLauncherSchedule(DateTime startTime)
        {
            if (LauncherSetting.시작예약)
            {
                if (startTime >= LauncherSetting.자동재시작시간)
                {
                    // Setting both times to MaxValue first means ticks arriving during the delay
                    // no longer see the start as due.
                    SetLauncherStop();
                    LauncherKill();
                    await Task.Delay(2000);

                    //1.설정된 프로그램들을 순차실행한다.
                    string SetInfo = string.Empty;

                    foreach (var v in LauncherSetting.TargetSetCollection)
                    {
                        string TestOption;
                        if (v.자동실행)
                        {
                            //검증모드를 체크한다.
                            TestOption = v.검증모드 ? " -view" : " -v";
                            // For auto-run set 3 with 검증모드 and set 5 without, the arguments become
                            // "#START,3, -view#START,5, -v".
                            SetInfo = SetInfo + @"#START," + v.세트번호 + "," + TestOption;
                        }
                    }
                    // WiseHome must end with a separator; with UseShellExecute the relative
                    // FileName is found through WorkingDirectory.
                    string sFilePath = APP.WiseHome + @"ElreBex_AutoTest.exe";
                    if (File.Exists(sFilePath))
                    {
                        // The program is started only if no ElreBex_AutoTest process remains after
                        // the kill and the delay.
                        if (!CheckLauncherProc())
                        {
                            ProcessStartInfo sProcInfo = new ProcessStartInfo();
                            sProcInfo.WorkingDirectory = APP.WiseHome;
                            sProcInfo.FileName = @"ElreBex_AutoTest.exe";
                            sProcInfo.Arguments = SetInfo;
                            sProcInfo.UseShellExecute = true;
                            Process.Start(sProcInfo);
                        }
                    }
                    // This re-arms the schedule, also when nothing was started, so the start and
                    // stop times move to the next matching time of day.
                    SetLauncherStart();

                }
                else
                {
                    // When not due, only the remaining time is refreshed, measured from
                    // DateTime.Now rather than startTime.
                    LauncherSetting.재시작잔여시간 = LauncherSetting.자동재시작시간 - DateTime.Now;
                }
            }
            if (LauncherSetting.종료예약)
            {
                if (startTime >= LauncherSetting.자동종료시간)
                {
                    // After the kill, SetLauncherStart moves the stop time to its next occurrence
                    // and re-arms the start time as well.
                    SetLauncherStop();
                    LauncherKill();
                    await Task.Delay(2000);
                    SetLauncherStart();
                }
                else
                {
                    LauncherSetting.종료잔여시간 = LauncherSetting.자동종료시간 - DateTime.Now;
                }
            }
        }

        //특정 프로세스 종료하기
        private void LauncherKill()
        {
            // Matches every process named ElreBex_AutoTest, given without the .exe extension, and
            // kills each one.
            processes = Process.GetProcessesByName("ElreBex_AutoTest");

            if (processes != null)
            {
                for (int i = 0; i < processes.Length; i++)
                {
                    processes[i].Kill();
                }
            }
        }
        /// <summary>
        /// True when at least one ElreBex_AutoTest process exists at the moment of the call.
        /// </summary>
        private bool CheckLauncherProc()
        {
            processes = Process.GetProcessesByName("ElreBex_AutoTest");
            return processes.Length > 0;
        }
    }
}
