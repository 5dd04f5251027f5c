using System.IO;
using System.Linq;
using Microsoft.ApplicationInsights.DataContracts;
using Stubs.Servers.Survey;
using UI.Helper;
using WixToolset.BootstrapperApplicationApi;
using Xunit;

namespace UI.Tests
{
    [Collection("setup")]
    public class SetupFlowTests
    {
        private const string TrackingId = "AAECAwQFBgcICQoLDA0ODw";

        [Theory]
        [InlineData("fresh", false, 0, "Detected")]
        [InlineData("installed, from Programs and Features", true, 0, "Detected")]
        [InlineData("installed, files gone", false, 0, "Detected")]
        [InlineData("installed, run again", true, -2147418113, "Detected")]
        [InlineData("newer installed", false, 15622, "DetectedNewer")]
        public void Detect_finds_what_is_installed_and_refuses_a_downgrade_or_an_unexpected_start(string machine, bool installed, int status, string state)
        {
            var settings = machine.StartsWith("installed")
                ? SetupFlow.Settings(resume: machine.Contains("Programs") ? ResumeType.Arp : ResumeType.None, registration: RegistrationType.Full)
                : SetupFlow.Settings();
            if (machine == "installed, files gone")
            {
                var folder = Directory.CreateDirectory(Path.Combine(SetupFlow.Home, "emptied")).FullName;
                settings.Variables["InstallationPath"] = folder;
            }
            if (machine == "newer installed")
            {
                settings.RelatedBundles.Add(new RelatedBundleSettings { ProductCode = "{B1}", RelationType = RelationType.Upgrade, Version = "9.0.0" });
            }
            var flow = new SetupFlow { Script = (m, e) => e.Detect() };

            flow.Run(settings);

            Assert.Equal(installed, flow.Manager.IsInstalled);
            Assert.Equal(status, flow.Manager.Status);
            Assert.Equal(state, flow.Manager.BurnInstallationState.ToString());
            Assert.Equal("3.05.07", flow.Manager.DisplayVersion);
        }

        [Fact]
        public void An_install_is_planned_and_applied_and_the_setup_ends_with_success()
        {
            var flow = new SetupFlow { Script = (m, e) => m.PlanAction(LaunchAction.Install) };

            flow.Run(SetupFlow.Settings());

            Assert.True(flow.ShutDown);
            Assert.Equal(InstallationState.Applied, flow.Manager.BurnInstallationState);
            Assert.Equal(0, flow.Engine.QuitCode);
            Assert.Contains(flow.Engine.LogLines, l => l.Contains("planned Install: NetFx48Web=Install, BrabetroSetup=Install"));
            Assert.Equal(".NET Framework 4.8", flow.Manager.BundleData.Data.Packages.Single(p => p.Id == "NetFx48Web").DisplayName);
        }

        [Fact]
        public void A_failed_package_ends_the_setup_with_its_status_and_reports_the_missing_prerequisite()
        {
            var settings = SetupFlow.Settings();
            settings.Packages[0].Result = unchecked((int)0x80070643);
            var flow = new SetupFlow { Script = (m, e) => { e.Detect(); e.WaitUntilIdle(); m.PlanAction(LaunchAction.Install); } };

            flow.Run(settings);

            Assert.Equal(InstallationState.Failed, flow.Manager.BurnInstallationState);
            Assert.Equal(unchecked((int)0x80070643), flow.Engine.QuitCode);
            var status = flow.Events("Setup.Exe.PrerequisitesStatus").Last();
            Assert.Equal("NetFx48Web", status.Properties["MissingPrerequisites"]);
            Assert.Equal("NetFx48Web:Absent", status.Properties["InitialPrerequisitesState"]);
        }

        [Fact]
        public void A_package_that_needs_a_restart_makes_the_restart_required()
        {
            var settings = SetupFlow.Settings();
            settings.Packages[0].RestartRequired = true;
            var flow = new SetupFlow { Script = (m, e) => m.PlanAction(LaunchAction.Install) };

            flow.Run(settings);

            Assert.True(flow.Manager.RestartRequired);
            Assert.Equal(InstallationState.Applied, flow.Manager.BurnInstallationState);
        }

        [Fact]
        public void A_confirmed_cancel_ends_the_setup_at_plan_complete_without_applying()
        {
            var flow = new SetupFlow { Script = (m, e) => { m.CancelConfirmed = true; m.PlanAction(LaunchAction.Install); } };

            flow.Run(SetupFlow.Settings());

            Assert.True(flow.ShutDown);
            Assert.Equal(0, flow.Engine.QuitCode);
            Assert.DoesNotContain(flow.Engine.LogLines, l => l.Contains("apply complete"));
        }

        [Theory]
        [InlineData(LaunchAction.Uninstall, "BrabetroSetup=Uninstall")]
        [InlineData(LaunchAction.Repair, "BrabetroSetup=Repair")]
        public void The_maintenance_choice_uninstalls_or_repairs(LaunchAction action, string planned)
        {
            var settings = SetupFlow.Settings(resume: ResumeType.Arp, registration: RegistrationType.Full);
            var flow = new SetupFlow { Script = (m, e) => { m.LaunchAction = action; m.PlanAction(action); } };

            flow.Run(settings);

            Assert.Contains(flow.Engine.LogLines, l => l.Contains($"planned {action}: ") && l.Contains(planned));
            Assert.Equal(InstallationState.Applied, flow.Manager.BurnInstallationState);
            Assert.Equal("3.05.07", flow.Events("Setup.Exe.Planning." + action).Last().Context.Component.Version);
            Assert.Equal(action.ToString(), flow.Events("Setup.Exe.Finished").Last().Properties["LaunchAction"]);
        }

        [Fact]
        public void The_tracking_id_comes_from_the_bundle_name_then_the_tracking_service_then_the_saved_file()
        {
            var savedFile = Path.Combine(SetupFlow.Home, ".config", "Torsavan Timeline", "user.id");
            using (var service = new SurveyServer())
            {
                service.Start();

                new SetupFlow().Run(SetupFlow.Settings(source: $@"C:\Downloads\Setup_2_{TrackingId}(1).exe"));
                Assert.Equal(TrackingId, UserIdHelper.UserId);
                Assert.Equal(TrackingId, File.ReadAllText(savedFile));

                var fromService = SetupFlow.Settings();
                fromService.Variables["TrackingIdGeneratorService"] = service.Url + "/tracking-id";
                new SetupFlow().Run(fromService);
                var serviceId = UserIdHelper.UserId;
                Assert.Matches("^[A-Za-z0-9_-]{22}$", serviceId);
                Assert.NotEqual(TrackingId, serviceId);
                Assert.Equal(serviceId, File.ReadAllText(savedFile));
            }

            new SetupFlow().Run(SetupFlow.Settings());
            Assert.Equal(File.ReadAllText(savedFile), UserIdHelper.UserId);
        }

        [Fact]
        public void Each_step_sends_its_telemetry_with_the_common_properties()
        {
            var flow = new SetupFlow { Script = (m, e) => m.PlanAction(LaunchAction.Install) };
            var before = SetupFlow.Telemetry.Count;

            flow.Run(SetupFlow.Settings(source: $@"C:\Downloads\Setup_{TrackingId}.exe"));

            var names = SetupFlow.Telemetry.Skip(before).OfType<EventTelemetry>().Select(e => e.Name).ToList();
            Assert.Equal(new[] { "Setup.Exe.Planning.Install", "Setup.Exe.ApplyBegin", "Setup.Exe.PrerequisitesStatus", "Setup.Exe.Finished" }, names);
            var finished = flow.Events("Setup.Exe.Finished").Last();
            Assert.Equal("0", finished.Properties["ExitCode"]);
            Assert.Equal("Install", finished.Properties["LaunchAction"]);
            Assert.Equal("3.05.07", finished.Properties["Version"]);
            Assert.Equal(TrackingId, finished.Properties["TrackingId"]);
            Assert.Equal(finished.Properties["InstallationId"], finished.Context.User.Id);
            var amplitude = File.ReadAllText(Path.Combine(SetupFlow.Home, ".local", "share", "Amplitude", "events.jsonl"));
            Assert.Contains("\"event_type\":\"Install Started\"", amplitude);
            Assert.Contains("\"device_id\":\"" + finished.Properties["InstallationId"] + "\"", amplitude);
        }
    }
}
