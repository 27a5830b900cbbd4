/*
 * Settings window that is never really closed. A close request is cancelled and the window is
 * hidden, so the same instance can be shown again. If the DataContext is a MainViewModel, closing
 * also starts saving the launcher settings on a background task.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using MahApps.Metro.Controls;

namespace ElreBex;

/// <summary>
/// LauncherSettingView.xaml の相互作用ロジック
/// </summary>
public partial class LauncherSettingView : MetroWindow, IDisposable
{
    public LauncherSettingView()
    {
        // コンポーネントの初期化
        InitializeComponent();
    }
    // Dispose メソッドの実装
    // 'disposing' パラメータはマネージドオブジェクトとアンマネージドオブジェクトの両方の解放を制御するかどうかを示します
    protected virtual void Dispose(bool disposing)
    {
    }
    // IDisposable インターフェースの Dispose メソッドの実装
    [SuppressMessage("CodeQuality", "IDE0079:必要ない抑制を削除します", Justification = "<保留中>")]
    [SuppressMessage("Style", "IDE0022:メソッドを式本文を使用するように変更します", Justification = "<保留中>")]
    public void Dispose()
    {
        // マネージドオブジェクトとアンマネージドオブジェクトの解放
        Dispose(disposing: true);
        // ガベージコレクタにこのオブジェクトを解放しないように指示
        GC.SuppressFinalize(this);
    }
    private void DragWindow(object sender, MouseButtonEventArgs e)
    {
        // DragMove only works while the left mouse button is held down, so this handler must stay
        // wired to a left-button-down event.
        DragMove();
    }
    private void MetroWindow_Closing(object sender, CancelEventArgs e)
    {
        if (DataContext is MainViewModel viewModel)
        {
            // The returned task is discarded, so hiding does not wait for the save to finish.
            _ = Task.Run(() => viewModel.SaveLauncherSettingsAsync());
        }

        Visibility = Visibility.Hidden;
        // Without this cancel, the window would close for good and could not be shown again.
        e.Cancel = true;
    }
}
