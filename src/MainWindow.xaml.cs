/*
 * Shows a small always-on-top window that displays the wall clock, counts up from zero, or counts
 * down to a chosen target and keeps counting past it in red, with an optional sound and message at
 * zero. Each menu handler that starts a mode sets the shared fields lb, alarmOff and dt, then
 * replaces aTimer with a fresh one-second timer. Each tick runs OnTimedEvent on a pool thread,
 * which marshals to the UI thread and calls updateUI when lb is 2, or updateClockUI otherwise.
 * Pausing works through zt and ts: while zt is 1, updateUI moves dt forward instead of redrawing.
 * Window position, colors and the alarm switch live in the application settings and are read back
 * in Window_Loaded.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Timers;
using System.Windows.Input;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Windows.Media;
using System.Windows.Controls;


namespace 会议倒计时器_cj
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Wraps the parameterless updateUI and updateClockUI so the timer thread can hand them to
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void TimerDispatcherDelegate();

        /// <summary>
        /// Compared in checkVesion with the integer the update request returns; a larger returned
        /// number brings up the new-version prompt.
        /// </summary>
        private int version = 2;
        /// <summary>
        /// Chooses the tick handler in OnTimedEvent: 2 selects the countdown display in updateUI,
        /// and any other value selects the clock display in updateClockUI. Apart from that, only
        /// the space-key handler reads it.
        /// </summary>
        private int lb = 1;
        /// <summary>
        /// Foreground picked by the user. Every mode switch reassigns it to the label, because the
        /// overrun path in updateUI paints the label red.
        /// </summary>
        private SolidColorBrush fontsColor = new SolidColorBrush(Colors.Green);
        /// <summary>
        /// While 1, updateUI skips drawing and holds the remaining time frozen. The space key
        /// toggles it and ContextMenu_Click clears it; it starts at 0.
        /// </summary>
        private int zt;
        /// <summary>
        /// Target time of the countdown; Window_Loaded replaces this initial value before the first
        /// tick.
        /// </summary>
        private DateTime dt = Convert.ToDateTime("2015-07-28 03:00:00");
        private Timer aTimer;
        /// <summary>
        /// Remaining time from the last unpaused tick, negative once the target has passed. During
        /// a pause it is added to the current time to push dt forward.
        /// </summary>
        private TimeSpan ts;
        /// <summary>
        /// 1 means count-up mode or an overrun already warned of; either suppresses the overrun alarm.
        /// </summary>
        private int alarmOff;

        public MainWindow()
        {
            InitializeComponent();
        }


        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the digits proportional to the window: at the reset height of 55 the font size
            // becomes 55 × 0.618 ≈ 34.
            labelTime.FontSize = this.Height * 0.618;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The default spot is the top edge, 155 pixels left of the primary screen's right
            // edge.
            Topmost = true;
            Left = SystemParameters.PrimaryScreenWidth - 155;
            Top = 0;

            // A stored coordinate of 0 counts as unset, so the default position stays in that
            // case.
            if (Properties.Settings.Default.pos_left != 0)
            {
                Left = Properties.Settings.Default.pos_left;
            }

            if (Properties.Settings.Default.pos_top != 0)
            {
                Top = Properties.Settings.Default.pos_top;
            }

            // Starts in clock mode; dt is set to now, but updateClockUI never reads the field.
            lb = 1;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(0);
            dt = dt.AddSeconds(0);
            aTimer = null;
            // Created without disposing anything; later mode switches dispose this timer before
            // creating their own, so one timer drives the label.
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            //字体颜色
            byte alpha = Properties.Settings.Default.font_color_A;
            byte red = Properties.Settings.Default.font_color_R;
            byte green = Properties.Settings.Default.font_color_G;
            byte blue = Properties.Settings.Default.font_color_B;
            // Built from the channels Picker_Closed saved and kept in fontsColor, so mode switches
            // can restore it after an overrun turned the label red.
            fontsColor = new SolidColorBrush(Color.FromArgb(alpha, red, green, blue));
            labelTime.Foreground = fontsColor;
            //背景颜色
            byte alpha2 = Properties.Settings.Default.back_color_A;
            byte red2 = Properties.Settings.Default.back_color_R;
            byte green2 = Properties.Settings.Default.back_color_G;
            byte blue2 = Properties.Settings.Default.back_color_B;
            // Both the label and the window take the saved background, matching what Picker_Closed
            // applies when the background changes.
            labelTime.Background = new SolidColorBrush(Color.FromArgb(alpha2, red2, green2, blue2));
            Background = new SolidColorBrush(Color.FromArgb(alpha2, red2, green2, blue2));
            //MenuItem_message
            MenuItem_message.IsChecked = Properties.Settings.Default.timeout_alarm;

            // Subscribed on the window, so Space reaches labelTime_KeyDown while the window has
            // keyboard focus.
            KeyDown += labelTime_KeyDown;
        }

        private void label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging with the left button on the label moves the whole window; Window_Closing
            // stores the new spot.
            DragMove();
        }
        /// <summary>
        /// Count-up mode: the target is "now", so ts grows negative and is shown without its sign.
        /// alarmOff = 1 keeps the overrun alarm off.
        /// </summary>
        private void m0_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            // After 75 seconds ts is −1 min 15 s: TotalMinutes −1.25 gives "-1", shown as "01",
            // and Seconds −15 shows as "15", so the label reads 01:15 in the normal color.
            dt = DateTime.Now.AddMinutes(0);
            alarmOff = 1;
            // Disposing the old timer stops its ticks, so two timers never update the label at
            // once.
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m1_Click(object sender, RoutedEventArgs e)
        {
            // Starts a one-minute countdown; clearing alarmOff lets the overrun warning fire again
            // at zero.
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(1);
            // One extra second is added, so the target lies one minute and one second after the
            // click.
            dt = dt.AddSeconds(1);
            // The timer is rebuilt, so the first tick of the new countdown comes about a second
            // after the click.
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            // Undoes any red left by an earlier overrun.
            labelTime.Foreground = fontsColor;
        }
        /// <summary>
        /// Same steps as m1_Click with a two-minute target. The fixed presets below differ only in
        /// the minute count.
        /// </summary>
        private void m2_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(2);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m3_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(3);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m4_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(4);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m5_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(5);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m6_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(6);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m7_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(7);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m8_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(8);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m9_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(9);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m10_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(10);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m12_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(12);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m15_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(15);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m20_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(20);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m25_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(25);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m30_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(30);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m35_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(35);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m40_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(40);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m45_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(45);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m50_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(50);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m55_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(55);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m60_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(60);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m65_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(65);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m70_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(70);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m80_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(80);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m90_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(90);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void m100_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(100);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        /// <summary>
        /// With 120 minutes the minute field starts near 119 and is not padded, so the label shows
        /// three minute digits, such as 119:59, until it drops below 100.
        /// </summary>
        private void m120_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(120);
            dt = dt.AddSeconds(1);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void mzdy_Click(object sender, RoutedEventArgs e)
        {
            //自定义
            int zdym = 60;
            int zdys = 0;
            // Both inputs share one try, so a non-numeric entry in either box resets both values
            // to 60 minutes and 0 seconds, even when the first box parsed.
            try
            {
                // The first box asks for minutes and the second for seconds; each default text
                // matches the fallback value.
                zdym = int.Parse(Interaction.InputBox("倒计时数字\n单位：分钟", "请输入", "60"));
                zdys = int.Parse(Interaction.InputBox("倒计时数字\n单位：秒数", "请输入", "0"));
            }
            catch (Exception)
            {
                zdym = 60;
                zdys = 0;
            }

            lb = 2;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(zdym);
            // The entered seconds join the usual extra second: 1 minute and 30 seconds gives a
            // target 1 min 31 s ahead.
            dt = dt.AddSeconds(1 + zdys);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void message_Click(object sender, RoutedEventArgs e)
        {
            // Flips the check mark by hand and saves it at once, so the next start restores it in
            // Window_Loaded.
            if (MenuItem_message.IsChecked)
            {
                MenuItem_message.IsChecked = false;
            }
            else
            {
                MenuItem_message.IsChecked = true;
            }
            Properties.Settings.Default.timeout_alarm = MenuItem_message.IsChecked;
            Properties.Settings.Default.Save();
        }
        private void time_Click(object sender, RoutedEventArgs e)
        {
            // Returns to clock mode. The timer is replaced as in the presets, and Space stops
            // pausing because labelTime_KeyDown acts only when lb is 2.
            lb = 1;
            alarmOff = 0;
            dt = DateTime.Now.AddMinutes(0);
            dt = dt.AddSeconds(0);
            if (aTimer != null) aTimer.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent); // 创建定时器
            aTimer.Interval = 1000; // 定时器(毫秒)
            aTimer.Enabled = true; // 是否执行System.Timers.Timer.Elapsed事件，若为false会直接退出
            labelTime.Foreground = fontsColor;
        }
        private void mg_Click(object sender, RoutedEventArgs e)
        {
            // OK opens the release page in the default browser; Cancel just closes the box.
            if (MessageBox.Show("会议计时软件" +
                "\n如果出现不能置顶的情况，请右键使用管理员权限运行" +
                "\n版权所有：示例作者" +
                "\n2023-04-15" +
                "\n本软件为二次修改版，原版请点击链接下载" +
                "\n使用：点右键设置倒计时时间" +
                "\n超时后会继续计时，显示为红色" +
                "\n超时有提示" +
                "\n原软件发布地址：https://www.52pojie.cn/thread-1769959-1-1.html " +
                "\n定制开发者：galdetor", "关于", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Process.Start("https://www.52pojie.cn/thread-1769959-1-1.html");
            }
            
        }
        private void Color_Click(object sender, RoutedEventArgs e)
        {
            // The picker window needs the toolkit library beside the program. If the file is
            // missing, the menu item is disabled for the rest of the session.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xceed.Wpf.Toolkit.dll")))
            {
                MessageBox.Show("请将Xceed.Wpf.Toolkit.dll与主程序放在同级目录", "注意");
                MenuItem_color.IsEnabled = false;
            }
            else
            {
                // The title doubles as a marker: Picker_Closed reads it to tell the font step from
                // the background step.
                var picker = new ColorPicker { Title = "请选择字体颜色" };
                picker.Closed += Picker_Closed;
                picker.Show();
            }
        }
        private void Picker_Closed(Object sender, EventArgs e)
        {
            ColorPicker picker = (ColorPicker)sender;
            // Closing the font picker always opens the background picker next, whether or not a
            // color was chosen, so the two steps run in order.
            if (picker.Title == "请选择字体颜色")
            {
                // With no selection, the current font color and the stored values stay as they
                // are.
                if (picker.picker.SelectedColor != null)
                {
                    fontsColor = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    labelTime.Foreground = fontsColor;
                    Properties.Settings.Default.font_color_A = picker.picker.A;
                    Properties.Settings.Default.font_color_R = picker.picker.R;
                    Properties.Settings.Default.font_color_G = picker.picker.G;
                    Properties.Settings.Default.font_color_B = picker.picker.B;
                }
                var picker1 = new ColorPicker { Title = "请选择背景色" };
                picker1.Closed += Picker_Closed;
                picker1.Show();
            }
            else
            {
                if (picker.picker.SelectedColor != null)
                {
                    // Applied to both the label and the window, as in Window_Loaded.
                    labelTime.Background = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    this.Background = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    Properties.Settings.Default.back_color_A = picker.picker.A;
                    Properties.Settings.Default.back_color_R = picker.picker.R;
                    Properties.Settings.Default.back_color_G = picker.picker.G;
                    Properties.Settings.Default.back_color_B = picker.picker.B;
                }
            }
            // Saved after each of the two steps, so a font choice persists even if the background
            // picker then closes without a choice.
            Properties.Settings.Default.Save();
        }
        private void mt_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
        private void zt_Click(object sender, RoutedEventArgs e)
        {

        }
        private void OnTimedEvent(Object sender, EventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a pool thread. Dispatcher.Invoke runs the
            // update on the UI thread and waits for it, because WPF controls may only be touched
            // there.
            if (lb == 2)
            {
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new TimerDispatcherDelegate(updateUI));
            }
            else
            {
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new TimerDispatcherDelegate(updateClockUI));
            }
        }
        private void updateUI()
        {
            // While paused, dt is moved so that dt minus now keeps the value ts had when the pause
            // began. If paused with 3 minutes left, dt is still now plus 3 minutes a minute later,
            // so resuming continues from 03:00.
            if (zt == 1)
            {
                dt = DateTime.Now + ts;
                return;
            }
            else
            {
                // Becomes negative once the target has passed, and from then on the count runs
                // upward.
                ts = dt - DateTime.Now;
            }
            string s1 = null;
            string s2 = null;
            s2 = ts.Seconds.ToString();
            // Minutes come from the whole TotalMinutes, so hours are folded in. The fraction is
            // cut off by splitting at the decimal point: 4.5 minutes gives "4".
            s1 = ts.TotalMinutes.ToString();
            s1 = s1.Split('.')[0];

            // One-digit values are padded and lose their sign: −0.5 minutes yields "-0", which
            // parses as 0 and becomes "00".
            if (int.Parse(s1) < 10 && int.Parse(s1) > -10)
            {
                if (s1.Substring(0, 1) == "-")
                {
                    s1 = "0" + s1.Split('-')[1];
                }
                else
                {
                    s1 = "0" + s1;
                }
            }
            // Seconds carry the sign of ts, so −5 becomes "05" by the same rule.
            if (int.Parse(s2) < 10 && int.Parse(s2) > -10)
            {
                if (s2.Substring(0, 1) == "-")
                {
                    s2 = "0" + s2.Split('-')[1];
                }
                else
                {
                    s2 = "0" + s2;
                }
            }
            // Two-digit negative values only drop the sign: −15 seconds shows as 15, so overrun
            // time looks like a normal count and only the red color sets it apart.
            if (int.Parse(s1) <= -10)
            {
                s1 = s1.Split('-')[1];
            }
            if (int.Parse(s2) <= -10)
            {
                s2 = s2.Split('-')[1];
            }


            // Worked case: 1 min 5 s past the target, TotalMinutes −1.08 gives "01" and Seconds −5
            // gives "05", so the label reads 01:05.
            labelTime.Content = s1 + ":" + s2;
            //是否在倒计时中
            if (labelTime.Content.ToString() == "00:00" && alarmOff == 0)
            {
                // "00:00" shows on two ticks, so the warning is given only on the first.
                alarmOff = 1;
                // The red stays until a mode handler restores fontsColor.
                labelTime.Foreground = new SolidColorBrush(Colors.Red);
                //是否允许超时提醒
                if (MenuItem_message.IsChecked)
                {
                    // The sound file is looked up next to the program. If it is absent, only the
                    // message box is shown.
                    string alarm = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "alarm.wav");
                    // When the file exists, a new MediaPlayer plays it while the message box is
                    // shown.
                    if (File.Exists(alarm))
                    {
                        MediaPlayer play = new MediaPlayer();
                        play.Open(new Uri(alarm, System.UriKind.Absolute));
                        play.Play();
                    }
                    // MessageBox.Show returns only after OK is pressed, so this update does not
                    // finish until then.
                    MessageBox.Show("您已超时！",
                                        "将继续计时",
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Warning,
                                        MessageBoxResult.OK,
                                        MessageBoxOptions.ServiceNotification
                                        );                   
                }
            }
        }
        private void updateClockUI()
        {

            // This local dt hides the field, so the countdown target is left untouched.
            DateTime dt = DateTime.Now;
            string s1 = dt.Hour.ToString();
            string s2;
            string s3 = dt.Second.ToString();
            s2 = dt.Minute.ToString();
            // Minute text has no decimal point, so this split returns it unchanged.
            s2 = s2.Split('.')[0];

            // Hours, minutes and seconds are each padded to two digits: 9:05:07 becomes 09:05:07.
            if (int.Parse(s2) < 10 && int.Parse(s2) > -10)
            {
                if (s2.Substring(0, 1) == "-")
                {
                    s2 = "0" + s2.Split('-')[1];
                }
                else
                {
                    s2 = "0" + s2;
                }
            }
            if (int.Parse(s1) < 10 && int.Parse(s1) > -10)
            {
                if (s1.Substring(0, 1) == "-")
                {
                    s1 = "0" + s1.Split('-')[1];
                }
                else
                {
                    s1 = "0" + s1;
                }
            }
            if (int.Parse(s3) < 10 && int.Parse(s3) > -10)
            {
                if (s1.Substring(0, 1) == "-")
                {
                    s3 = "0" + s3.Split('-')[1];
                }
                else
                {
                    s3 = "0" + s3;
                }
            }

            labelTime.Content = s1 + ":" + s2 + ":" + s3;
        }
        //弹出时没有复选框选中闪现的现象
        private void MenuItem_message_Unchecked(object sender, RoutedEventArgs e)
        {
            MenuItem_message.IsChecked = false;
        }
        //大小初始化
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Restores the start-up size and puts the window 144 pixels from the primary screen's
            // right edge while the top stays put. SizeChanged then sets the font to about 34.
            Width = 140;
            Height = 55;
            Left = SystemParameters.PrimaryScreenWidth - 144;
        }
        //检查版本
        private void checkVesion()
        {
            // The response body is expected to be a plain integer, which is compared with version.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(@"https://updates.example/hydjsq.html");
            request.Method = "GET";
            try
            {
                // Any failure in the request, the read or the parse lands in the empty catch, so
                // no prompt appears.
                int latestVersion = int.Parse(new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream(), Encoding.UTF8).ReadToEnd());
                if (this.version < latestVersion)
                {
                    // OK opens the download page in the default browser.
                    if(MessageBox.Show("有新版本哦，请到52pojie论坛上下载！",
                                            "新版本提示",
                                            MessageBoxButton.OKCancel,
                                            MessageBoxImage.Warning,
                                            MessageBoxResult.OK,
                                            MessageBoxOptions.ServiceNotification) == MessageBoxResult.OK)
                    {
                        Process.Start("https://www.52pojie.cn/thread-976465-1-1.html");
                    }    
                }
            }
            catch (Exception)
            {
                
            }
        }
        //缩放菜单
        private void resize_check(object sender, RoutedEventArgs e)
        {
            // The grip and the menu check mark change together, so the check always shows the
            // current mode.
            if (this.ResizeMode == ResizeMode.CanResizeWithGrip)
            {
                this.ResizeMode = ResizeMode.NoResize;
                this.resize_switch.IsChecked = false;
            }
            else
            {
                this.ResizeMode = ResizeMode.CanResizeWithGrip;
                this.resize_switch.IsChecked = true;
            }
        }
        //空格键暂停/继续倒计时
        private void labelTime_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Only the countdown and count-up modes, where lb is 2, react; in clock mode Space
                // does nothing.
                switch (lb)
                {
                    case 2:
                        // zt flips between 0 and 1, and updateUI reads it on the next tick.
                        switch (zt)
                        {
                            case 0:
                                zt = 1;                               
                                break;
                            case 1:
                                zt = 0;
                                break;
                        }
                        break;
                }
            }
        }
        //右键菜单消失判断
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            // Clicking a context-menu entry ends a pause and enables aTimer again.
            if (zt == 1)
            {
                zt = 0;
                aTimer.Enabled = true;
            }
        }
        //位置记录到设置文件中
        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Read back in Window_Loaded, where a stored 0 counts as unset.
            Properties.Settings.Default.pos_left = Left;
            Properties.Settings.Default.pos_top = Top;
            Properties.Settings.Default.Save();
        }
    }
}
