using System;
using System.Reflection;
using System.Reflection.Emit;
using Autofac;
using Monitor.Framework.Contracts;
using Zenmerio.CampaignMonitoring;

namespace Monitor.Tests
{
    /// <summary>
    /// Runs one monitor job as App and MainWindow do (Bootstrapper's container, a lifetime scope, the handler), in
    /// its own process so that HOME can be a temp folder: Monitor.Tests.exe purge | poll [reset] | execute TRIGGER.
    /// It then stays up, as the monitor does, until its standard input ends.
    /// </summary>
    internal static class JobHost
    {
        private static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ScreenDouble.Resolve;
            Bootstrapper.Instance.Bootstrap();
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                switch (args[0])
                {
                    case "purge":
                        scope.Resolve<IPurgeExpiredCampaignsDataHandler>().Execute();
                        break;
                    case "poll":
                        scope.Resolve<IPollingTask>().Run(args.Length > 1 && args[1] == "reset");
                        break;
                    case "execute":
                        scope.Resolve<IExecuteCampaignsHandler>().Execute((CampaignTrigger)Enum.Parse(typeof(CampaignTrigger), args[1]));
                        break;
                    default:
                        return 2;
                }
            }
            Console.WriteLine("ran " + args[0]);
            Console.In.ReadToEnd();
            return 0;
        }
    }

    /// <summary>
    /// The screen for the popup-size check: WPF (PresentationFramework) is absent under Mono, so its
    /// SystemParameters.VirtualScreenWidth/Height come from an assembly made here, sized by MONITOR_TESTS_SCREEN
    /// (WIDTHxHEIGHT, default 1920x1080).
    /// </summary>
    internal static class ScreenDouble
    {
        private static Assembly _assembly;

        public static Assembly Resolve(object sender, ResolveEventArgs e)
        {
            if (!e.Name.StartsWith("PresentationFramework,", StringComparison.Ordinal))
                return null;
            return _assembly ?? (_assembly = Build((Environment.GetEnvironmentVariable("MONITOR_TESTS_SCREEN") ?? "1920x1080").Split('x')));
        }

        private static Assembly Build(string[] size)
        {
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
            var type = assembly.DefineDynamicModule("PresentationFramework")
                .DefineType("System.Windows.SystemParameters", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            foreach (var (name, value) in new[] { ("VirtualScreenWidth", size[0]), ("VirtualScreenHeight", size[1]) })
            {
                var getter = type.DefineMethod("get_" + name, MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.SpecialName,
                    typeof(double), Type.EmptyTypes);
                var il = getter.GetILGenerator();
                il.Emit(OpCodes.Ldc_R8, double.Parse(value));
                il.Emit(OpCodes.Ret);
                type.DefineProperty(name, PropertyAttributes.None, typeof(double), Type.EmptyTypes).SetGetMethod(getter);
            }
            type.CreateType();
            return assembly;
        }
    }
}
