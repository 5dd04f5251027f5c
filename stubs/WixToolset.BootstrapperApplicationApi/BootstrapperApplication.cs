// Stand-in for the WiX Burn engine API: the application base class, the engine and command
// interfaces, and ManagedBootstrapperApplication.Run, which starts the engine stand-in.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace WixToolset.BootstrapperApplicationApi
{
    public interface IBootstrapperApplication
    {
    }

    public interface IEngine
    {
        void Detect();
        void Plan(LaunchAction action);
        void Apply(IntPtr hwndParent);
        void Quit(int exitCode);
        void Log(LogLevel level, string message);
        void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, string hash, string updatePackageId);
        void SetVariableString(string name, string value, bool formatted);
        string GetVariableString(string name);
        string FormatString(string format);
    }

    public interface IMbaCommand
    {
        string[] UnknownCommandLineArgs { get; }
    }

    public interface IBootstrapperCommand
    {
        LaunchAction Action { get; }
        Display Display { get; }
        ResumeType Resume { get; }
        IMbaCommand ParseCommandLine();
    }

    public abstract class BootstrapperApplication : IBootstrapperApplication
    {
        protected IEngine engine;

        public event EventHandler<DetectUpdateBeginEventArgs> DetectUpdateBegin;
        public event EventHandler<DetectUpdateEventArgs> DetectUpdate;
        public event EventHandler<DetectUpdateCompleteEventArgs> DetectUpdateComplete;
        public event EventHandler<DetectBeginEventArgs> DetectBegin;
        public event EventHandler<DetectCompleteEventArgs> DetectComplete;
        public event EventHandler<DetectPackageCompleteEventArgs> DetectPackageComplete;
        public event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle;
        public event EventHandler<PlanRelatedBundleEventArgs> PlanRelatedBundle;
        public event EventHandler<PlanCompleteEventArgs> PlanComplete;
        public event EventHandler<ApplyBeginEventArgs> ApplyBegin;
        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete;
        public event EventHandler<ShutdownEventArgs> Shutdown;
        public event EventHandler<CacheAcquireResolvingEventArgs> CacheAcquireResolving;
        public event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;
        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;
        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;
        public event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete;

        protected virtual void OnCreate(CreateEventArgs args)
        {
            this.engine = args.Engine;
        }

        protected abstract void Run();

        internal void CallCreate(CreateEventArgs args) => OnCreate(args);
        internal void CallRun() => Run();

        internal T Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            handler?.Invoke(this, args);
            return args;
        }

        internal DetectUpdateBeginEventArgs OnDetectUpdateBegin(DetectUpdateBeginEventArgs a) => Raise(DetectUpdateBegin, a);
        internal DetectUpdateEventArgs OnDetectUpdate(DetectUpdateEventArgs a) => Raise(DetectUpdate, a);
        internal DetectUpdateCompleteEventArgs OnDetectUpdateComplete(DetectUpdateCompleteEventArgs a) => Raise(DetectUpdateComplete, a);
        internal DetectBeginEventArgs OnDetectBegin(DetectBeginEventArgs a) => Raise(DetectBegin, a);
        internal DetectCompleteEventArgs OnDetectComplete(DetectCompleteEventArgs a) => Raise(DetectComplete, a);
        internal DetectPackageCompleteEventArgs OnDetectPackageComplete(DetectPackageCompleteEventArgs a) => Raise(DetectPackageComplete, a);
        internal DetectRelatedBundleEventArgs OnDetectRelatedBundle(DetectRelatedBundleEventArgs a) => Raise(DetectRelatedBundle, a);
        internal PlanRelatedBundleEventArgs OnPlanRelatedBundle(PlanRelatedBundleEventArgs a) => Raise(PlanRelatedBundle, a);
        internal PlanCompleteEventArgs OnPlanComplete(PlanCompleteEventArgs a) => Raise(PlanComplete, a);
        internal ApplyBeginEventArgs OnApplyBegin(ApplyBeginEventArgs a) => Raise(ApplyBegin, a);
        internal ApplyCompleteEventArgs OnApplyComplete(ApplyCompleteEventArgs a) => Raise(ApplyComplete, a);
        internal ShutdownEventArgs OnShutdown(ShutdownEventArgs a) => Raise(Shutdown, a);
        internal CacheAcquireResolvingEventArgs OnCacheAcquireResolving(CacheAcquireResolvingEventArgs a) => Raise(CacheAcquireResolving, a);
        internal CacheAcquireProgressEventArgs OnCacheAcquireProgress(CacheAcquireProgressEventArgs a) => Raise(CacheAcquireProgress, a);
        internal ProgressEventArgs OnProgress(ProgressEventArgs a) => Raise(Progress, a);
        internal ExecuteProgressEventArgs OnExecuteProgress(ExecuteProgressEventArgs a) => Raise(ExecuteProgress, a);
        internal ExecutePackageBeginEventArgs OnExecutePackageBegin(ExecutePackageBeginEventArgs a) => Raise(ExecutePackageBegin, a);
        internal ExecutePackageCompleteEventArgs OnExecutePackageComplete(ExecutePackageCompleteEventArgs a) => Raise(ExecutePackageComplete, a);
    }

    public static class ManagedBootstrapperApplication
    {
        /// <summary>
        /// Creates the engine stand-in from its settings file (the path in the environment variable
        /// WIX_ENGINE_SETTINGS, else engine-settings.json beside the program), calls OnCreate and
        /// Run, and returns once Run has returned (Run ends with Engine.Quit).
        /// </summary>
        public static void Run(IBootstrapperApplication application)
        {
            var ba = (BootstrapperApplication)application;
            var settings = EngineSettings.Load(EngineSettings.DefaultPath());
            ExceptionDispatchInfo failure = null;
            // The application runs on a thread of its own in the single-threaded apartment that
            // windows need, as under the engine's host.
            var thread = new Thread(() =>
            {
                try
                {
                    using (var engine = new Engine(ba, settings))
                    {
                        ba.CallCreate(new CreateEventArgs(engine, new Command(settings.Command)));
                        ba.CallRun();
                        engine.WaitForQuit();
                    }
                }
                catch (Exception ex)
                {
                    failure = ExceptionDispatchInfo.Capture(ex);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            failure?.Throw();
        }
    }
}
