// Stand-in for the WiX Burn engine: answers Detect, Plan and Apply on its own thread by raising the
// application's events with the packages and variables of its settings file, keeps the variables,
// and ends the run on Quit. It installs nothing; package results come from the settings.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace WixToolset.BootstrapperApplicationApi
{
    public sealed class Engine : IEngine, IDisposable
    {
        /// <summary>Status of an apply stopped by the user (ERROR_INSTALL_USEREXIT as an HRESULT).</summary>
        public const int UserExitStatus = unchecked((int)0x80070642);
        private const int NotFound = unchecked((int)0x80070490);
        /// <summary>The answer an application gives in HResult to stop after a package.</summary>
        private const int CancelAnswer = 2;

        private readonly BootstrapperApplication _ba;
        private readonly EngineSettings _settings;
        private readonly Dictionary<string, string> _variables;
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private readonly List<(PackageSettings Package, ActionState Action)> _plan = new List<(PackageSettings, ActionState)>();
        private LaunchAction _plannedAction;
        private bool _detectRequested;
        private int _pending;

        public Engine(BootstrapperApplication ba, EngineSettings settings)
        {
            _ba = ba;
            _settings = settings;
            _variables = settings.Variables;
            WriteApplicationData();
            _thread = new Thread(() =>
            {
                foreach (var work in _queue.GetConsumingEnumerable())
                {
                    try { work(); }
                    catch (Exception ex) { Log(LogLevel.Error, "Engine stand-in: callback failed: " + ex); }
                    finally { Interlocked.Decrement(ref _pending); }
                }
            }) { IsBackground = true, Name = "Burn engine stand-in" };
            _thread.Start();
        }

        public ConcurrentQueue<string> LogLines { get; } = new ConcurrentQueue<string>();
        public int? QuitCode { get; private set; }

        public void Detect() => Enqueue(DoDetect, requestDetect: true);
        public void Plan(LaunchAction action) => Enqueue(() => DoPlan(action));
        public void Apply(IntPtr hwndParent) => Enqueue(DoApply);

        public void Quit(int exitCode)
        {
            var args = _ba.OnShutdown(new ShutdownEventArgs());
            QuitCode = exitCode;
            Log(LogLevel.Standard, $"Engine stand-in: quit with exit code {exitCode}, shutdown action {args.Action}");
            _queue.CompleteAdding();
        }

        public void Log(LogLevel level, string message)
        {
            var line = $"{DateTime.Now:HH:mm:ss.fff} [{level}] {message}";
            LogLines.Enqueue(line);
            if (!string.IsNullOrEmpty(_settings.LogFile))
            {
                lock (LogLines) { File.AppendAllText(_settings.LogFile, line + Environment.NewLine); }
            }
        }

        public void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, string hash, string updatePackageId)
        {
            Log(LogLevel.Standard, $"Engine stand-in: update bundle set to {downloadSource ?? localSource}");
        }

        public void SetVariableString(string name, string value, bool formatted)
        {
            lock (_variables) { _variables[name] = value; }
        }

        public string GetVariableString(string name)
        {
            lock (_variables)
            {
                if (_variables.TryGetValue(name, out var value))
                {
                    return value;
                }
            }
            throw new COMException($"Variable {name} is not set", NotFound);
        }

        public string FormatString(string format)
        {
            return Regex.Replace(format ?? string.Empty, @"\[([A-Za-z_][A-Za-z0-9_.]*)\]", m =>
            {
                lock (_variables) { return _variables.TryGetValue(m.Groups[1].Value, out var v) ? v : string.Empty; }
            });
        }

        /// <summary>Waits until the queued work after Quit has run.</summary>
        public void WaitForQuit(int timeoutMs = 10000)
        {
            if (!_queue.IsAddingCompleted) _queue.CompleteAdding();
            _thread.Join(timeoutMs);
        }

        /// <summary>Waits until every Detect, Plan and Apply asked for so far has been answered.</summary>
        public bool WaitUntilIdle(int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (Volatile.Read(ref _pending) > 0)
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            WaitForQuit();
        }

        private void Enqueue(Action work, bool requestDetect = false)
        {
            if (requestDetect) _detectRequested = true;
            Interlocked.Increment(ref _pending);
            try { _queue.Add(work); }
            catch (InvalidOperationException)
            {
                Interlocked.Decrement(ref _pending);
                Log(LogLevel.Error, "Engine stand-in: call after Quit ignored");
            }
        }

        private void DoDetect()
        {
            _detectRequested = false;
            _ba.OnDetectBegin(new DetectBeginEventArgs(_settings.Registration));

            var update = _settings.Update;
            var updateBegin = _ba.OnDetectUpdateBegin(new DetectUpdateBeginEventArgs());
            if (!updateBegin.Cancel)
            {
                var status = update?.Status ?? 0;
                if (update != null && status >= 0 && !string.IsNullOrEmpty(update.Version))
                {
                    _ba.OnDetectUpdate(new DetectUpdateEventArgs(update.Location, update.Size, update.Hash, UpdateHashType.Sha512, update.Version));
                }
                _ba.OnDetectUpdateComplete(new DetectUpdateCompleteEventArgs(status));
                if (_detectRequested)
                {
                    // A handler asked for a new detect: this pass ends here and the queued one runs.
                    return;
                }
            }

            foreach (var related in _settings.RelatedBundles)
            {
                _ba.OnDetectRelatedBundle(new DetectRelatedBundleEventArgs(related.ProductCode, related.RelationType, related.Version));
            }
            foreach (var package in _settings.Packages)
            {
                _ba.OnDetectPackageComplete(new DetectPackageCompleteEventArgs(package.Id, 0, package.State));
            }
            _ba.OnDetectComplete(new DetectCompleteEventArgs(0));
        }

        private void DoPlan(LaunchAction action)
        {
            _plannedAction = action;
            _plan.Clear();
            foreach (var related in _settings.RelatedBundles)
            {
                var recommended = action == LaunchAction.Uninstall || related.RelationType != RelationType.Upgrade ? RequestState.None : RequestState.Absent;
                var args = _ba.OnPlanRelatedBundle(new PlanRelatedBundleEventArgs(recommended));
                Log(LogLevel.Standard, $"Engine stand-in: related bundle {related.ProductCode} planned {args.State}");
            }
            foreach (var package in _settings.Packages)
            {
                var present = package.State == PackageState.Present;
                ActionState step;
                switch (action)
                {
                    case LaunchAction.Uninstall: step = present ? ActionState.Uninstall : ActionState.None; break;
                    case LaunchAction.Repair: step = present ? ActionState.Repair : ActionState.Install; break;
                    default: step = present ? ActionState.None : ActionState.Install; break;
                }
                if (step != ActionState.None)
                {
                    _plan.Add((package, step));
                }
            }
            Log(LogLevel.Standard, $"Engine stand-in: planned {action}: {string.Join(", ", _plan.Select(p => p.Package.Id + "=" + p.Action))}");
            _ba.OnPlanComplete(new PlanCompleteEventArgs(0));
        }

        private void DoApply()
        {
            _ba.OnApplyBegin(new ApplyBeginEventArgs());
            var status = RunApply(out var restart);
            if (status >= 0)
            {
                _settings.Registration = _plannedAction == LaunchAction.Uninstall ? RegistrationType.None : RegistrationType.Full;
            }
            Log(LogLevel.Standard, $"Engine stand-in: apply complete, status {status:X8}, restart {restart}");
            _ba.OnApplyComplete(new ApplyCompleteEventArgs(status, restart));
        }

        private int RunApply(out ApplyRestart restart)
        {
            restart = ApplyRestart.None;
            var count = _plan.Count;
            var toCache = _plan.Where(p => p.Action != ActionState.Uninstall).ToList();
            for (var i = 0; i < toCache.Count; i++)
            {
                var package = toCache[i].Package;
                if (!string.IsNullOrEmpty(package.DownloadUrl))
                {
                    _ba.OnCacheAcquireResolving(new CacheAcquireResolvingEventArgs(package.Id, package.DownloadUrl, false));
                }
                if (_ba.OnCacheAcquireProgress(new CacheAcquireProgressEventArgs((i + 1) * 100 / toCache.Count)).Cancel)
                {
                    return UserExitStatus;
                }
            }

            for (var i = 0; i < count; i++)
            {
                var (package, action) = _plan[i];
                var overall = (i + 1) * 100 / count;
                if (_ba.OnExecutePackageBegin(new ExecutePackageBeginEventArgs(package.Id, action)).Cancel
                    || _ba.OnExecuteProgress(new ExecuteProgressEventArgs(overall)).Cancel
                    || _ba.OnProgress(new ProgressEventArgs(100, overall, false)).Cancel)
                {
                    return UserExitStatus;
                }

                var complete = _ba.OnExecutePackageComplete(new ExecutePackageCompleteEventArgs(package.Id, package.Result));
                if (package.Result < 0)
                {
                    return package.Result;
                }
                package.State = action == ActionState.Uninstall ? PackageState.Absent : PackageState.Present;
                if (package.RestartRequired)
                {
                    restart = ApplyRestart.RestartRequired;
                }
                if (complete.HResult == CancelAnswer)
                {
                    return UserExitStatus;
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes BootstrapperApplicationData.xml beside the application, as the engine does, with
        /// the bundle's name and its packages.
        /// </summary>
        private void WriteApplicationData()
        {
            try
            {
                _variables.TryGetValue("WixBundleName", out var bundleName);
                var doc = new XDocument(new XElement("BootstrapperApplicationData",
                    new XElement("WixBundleProperties", new XAttribute("DisplayName", bundleName ?? string.Empty), new XAttribute("PerMachine", "no")),
                    _settings.Packages.Select(p => new XElement("WixPackageProperties",
                        new XAttribute("Package", p.Id ?? string.Empty),
                        new XAttribute("DisplayName", p.DisplayName ?? p.Id ?? string.Empty)))));
                doc.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BootstrapperApplicationData.xml"));
            }
            catch (Exception ex)
            {
                Log(LogLevel.Error, "Engine stand-in: could not write BootstrapperApplicationData.xml: " + ex.Message);
            }
        }
    }
}
