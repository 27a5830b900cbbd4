using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ElreBex.View;
using Microsoft.Extensions.DependencyInjection;
using static System.Net.Mime.MediaTypeNames;

namespace ElreBex;

public partial class MainWindow : Window
{
    public string current_version;
    DispatcherTimer gripTimer;

    public MainWindow()
    {
        InitializeComponent();
        DataContext = App.ServiceProvider!.GetRequiredService<MainViewModel>();
        gripTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
        gripTimer.Tick += GripTimer_Tick;
    }

    /// <summary>
    /// 타이머 만료 시 크기조절 그립 숨기기
    /// </summary>
    private void GripTimer_Tick(object sender, EventArgs e)
    {
        // Stop first so the timer fires once per leave; CanResize drops the grip.
        gripTimer.Stop();

        this.ResizeMode = ResizeMode.CanResize;
    }

    /// <summary>
    /// 마우스가 윈도우 위로 왔을때 리사이즈 가능하게(최대화버튼)
    /// </summary>
    private void MouseEnter_EventHandler(object sender, MouseEventArgs e)
    {
        // Cancels a pending grip hide when the pointer returns before the timer fires.
        gripTimer.Stop();

        this.ResizeMode = ResizeMode.CanResizeWithGrip;

        // 최상단 고정 버튼 보여주기
        TopMostButton.Visibility = Visibility.Visible;

        var vm = (this.DataContext as MainViewModel);
        // Shows the panel only when the view model is MainViewModel and a launch is running.
        if (vm?.Launcher_IsRun ?? false) 
            LauncherNotiStack.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// 마우스가 윈도우 off 일때 최대화버튼 끄기
    /// </summary>
    private void MouseLeave_EventHandler(object sender, MouseEventArgs e)
    {
        // The grip hides after the timer interval, not at once.
        gripTimer.Start();
        
        // 최상단 고정 버튼 숨기기
        TopMostButton.Visibility = Visibility.Collapsed;
        // Hidden on leave regardless of launch state.
        LauncherNotiStack.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// 클릭 이펙트 그려줌
    /// </summary>
    private void Animate_Ripple()
    {
        rippleBoard.DoEffect();
    }


    /// <summary>
    /// 리소스 정리
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {

    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 윈도우 닫힐때 발생하는 이벤트
    /// </summary>
    private void Window_Closed_EventHandler(object sender, EventArgs e)
    {
        Dispose();
    }

    /// <summary>
    /// 뷰모델내에서 메세지 받으면 종료시킴
    /// </summary>
    private void Message_Close(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// 종료버튼 클릭시
    /// </summary>
    private void Exit_EventHandler(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// 윈도우 로드 이벤트 핸들러
    /// </summary>
    private async void Window_Loaded_EventHandler(object sender, RoutedEventArgs e)
    {
        (this.DataContext as MainViewModel).OnTimeCallback = new MainViewModel.UpdateCallback(Animate_Ripple);

        // Extra ripple two seconds after load, besides those the view model triggers.
        await Task.Delay(2000);
        Animate_Ripple();
    }

    /// <summary>
    /// 윈도우 마우스 왼쪽버튼 눌림처리
    /// </summary>
    private void Left_Click(object sender, MouseButtonEventArgs e)
    {
        // DragMove needs the left button held, so this must run on left-button down.
        this.DragMove();
    }

    /// <summary>
    /// 우클릭이벤트 핸들러
    /// </summary>
    private void Right_Click(object sender, MouseButtonEventArgs e)
    {

    }

    /// <summary>
    /// 윈도우 마우스 왼쪽버튼 눌렸을 때 핸들러
    /// </summary>
    private void Left_Mouse_Button(object sender, MouseButtonEventArgs e)
    {

    }

    private void MouseAndKeyboardInfo_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // Position relative to the window, passed as the click point for the ripple.
        rippleBoard.DoEffect(e.GetPosition(this));
    }
}
