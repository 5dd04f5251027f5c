/*
 * The hidden main window drives the polling and campaign work. On initialization it hooks its
 * window procedure, starts a first poll on the thread pool and starts a timer whose interval comes
 * from the polling policy. Messages from outside, such as a license change or new campaign data,
 * are re-posted to this same window as internal messages. When those internal messages arrive,
 * they start a poll or a campaign run on the thread pool. Each unit of work resolves its service
 * from a fresh container scope.
 */
using Autofac;
using CampaignMonitoring;
using Zenmerio.CampaignMonitoring;
using log4net;
using log4net.Core;
using Monitor.Framework.Contracts;
using Brabetro.Ipc.Win32;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Win32Api;

namespace Monitor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private DispatcherTimer _pollingTimer;

        /// <summary>
        /// Static so that WndProc can post follow-up messages back to this window's own queue.
        /// </summary>
        public static IntPtr _mainWindowHWND;
        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The hook is installed before any work starts, so messages that arrive during the
            // first poll are already handled.
            HookWndProc();
            Logger.Info("Run Poll From OnInitialized");
            // The first poll runs immediately on the thread pool, without blocking the UI thread.
            // The timer fires only after a full interval has passed.
            Task.Run(() => RunPoll());
            BuildPollingTimer();
            _pollingTimer.Start();            
        }

        private void HookWndProc()
        {
            var windowInterop = new WindowInteropHelper(this);
            // EnsureHandle creates the native window handle even though the window has not been
            // shown yet.
            _mainWindowHWND = windowInterop.EnsureHandle();
            var source = HwndSource.FromHwnd(windowInterop.Handle);
            source.AddHook(WndProc);
        }

        /// <summary>
        /// External messages are not handled in place; they are posted back as internal messages.
        /// PostMessage only queues a message, so the hook returns at once. For example,
        /// WM_LICENSE_CHANGED posts WM_MUST_REQUERY_CAMPAIGNS, which then runs RunPoll(true) on the
        /// thread pool.
        /// </summary>
        private IntPtr WndProc(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam, ref bool bHandled)
        {
            switch (nMsg)
            {
                case (int)WindowsMessages.WM_NEWCAMPAIGNDATAAVAILABLE:
                    Logger.Info("Received WM_NEWCAMPAIGNDATAAVAILABLE");
                    User32.PostMessage(_mainWindowHWND, WindowsMessages.WM_EXECUTE_CAMPAIGN);
                    bHandled = true;
                    break;
                case (int)WindowsMessages.WM_NOTIFY_BRABETRO:
                    Logger.Info($"Received BRABETRO notification, wParam:{wParam}, lParam:{lParam}");
                    // The trigger sent in wParam is carried over to the triggerable-campaign
                    // message.
                    User32.PostMessage(_mainWindowHWND, WindowsMessages.WM_EXECUTE_TRIGGERABLE_CAMPAIGN, wParam);
                    bHandled=true;
                    break;
                case (int)WindowsMessages.WM_SHUTDOWN_INESMONITOR:
                    Logger.Info($"Received shutdown request");
                    Shutdown();
                    bHandled = true;
                    break;
                case (int)WindowsMessages.WM_LICENSE_CHANGED:
                    Logger.Info("Received WM_LICENSE_CHANGED");
                    User32.PostMessage(_mainWindowHWND, WindowsMessages.WM_MUST_REQUERY_CAMPAIGNS);
                    bHandled = true;
                    break;
                case (int)WindowsMessages.WM_MUST_REQUERY_CAMPAIGNS:
                    Logger.Info("Run Poll From WM_MUST_REQUERY_CAMPAIGNS");
                    Task.Run(() => RunPoll(true));
                    bHandled = true;
                    break;
                case (int)WindowsMessages.WM_EXECUTE_CAMPAIGN:
                    Logger.Info("Execute Campaign From WM_EXECUTE_CAMPAIGN");
                    Task.Run(() => ExecuteCampaigns());
                    bHandled = true;
                    break;
                case (int)WindowsMessages.WM_EXECUTE_TRIGGERABLE_CAMPAIGN:
                    // An integer with no matching CampaignTrigger member falls back to NoTrigger,
                    // so unknown triggers run the same as an untriggered execution.
                    int intValue = wParam.ToInt32();
                    CampaignTrigger campaignTrigger = Enum.IsDefined(typeof(CampaignTrigger), intValue) ?
                        (CampaignTrigger)intValue : CampaignTrigger.NoTrigger;
                    Logger.Info($"Execute {campaignTrigger} Campaign From WM_EXECUTE_TRIGGERABLE_CAMPAIGN");
                    Task.Run(() => ExecuteCampaigns(campaignTrigger));
                    bHandled = true;
                    break;
            }
            // Zero is returned for every message. Messages not listed keep bHandled false, so
            // WPF's default processing still sees them.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Called from a thread-pool task. It uses its own scope, so concurrent runs do not share
        /// handler instances.
        /// </summary>
        private void ExecuteCampaigns(CampaignTrigger campaignTrigger = CampaignTrigger.NoTrigger)
        {
            Logger.Info("ExecuteCampaigns started");
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                var campaignExecutor = scope.Resolve<IExecuteCampaignsHandler>();
                campaignExecutor.Execute(campaignTrigger);
            }
            Logger.Info("ExecuteCampaigns finished");
        }


        private void BuildPollingTimer()
        {
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                var pollingPolicyReader = scope.Resolve<IPollingPolicyReader>();
                var dto = pollingPolicyReader.Read();
                
                _pollingTimer = new DispatcherTimer();
                // The policy gives whole minutes. For example, 30 gives a 30-minute interval, and
                // 90 normalizes to 1 hour 30 minutes.
                _pollingTimer.Interval = new TimeSpan(0, dto.PollingLoopSleepMinutes, 0);
                _pollingTimer.Tick += HandlePollingTimerTick;
            }            
        }

        private void HandlePollingTimerTick(object sender, EventArgs e)
        {
            Logger.Info("Run Poll From Timer");
            // A DispatcherTimer fires on the UI thread, so timer polls run synchronously there,
            // unlike the polls started with Task.Run.
            RunPoll();
        }

        /// <summary>
        /// Only WM_MUST_REQUERY_CAMPAIGNS passes true. The startup poll and timer polls keep the
        /// stored polling status.
        /// </summary>
        private void RunPoll(bool shouldResetPollingStatus = false)
        {            
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                var pollingTask = scope.Resolve<IPollingTask>();
                pollingTask.Run(shouldResetPollingStatus);
            }
        }

        private void Shutdown()
        {
            System.Windows.Application.Current.Shutdown();
        }
    }
}
