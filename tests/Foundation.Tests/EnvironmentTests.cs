using System;
using System.IO;
using System.Threading;
using Foundation.Instrumentation;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.StyleBuilders;
using Xunit;

namespace Foundation.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public void TempFilesLiveInOneFolderThatIsRemovedWhole()
        {
            var service = new TempFilesService();
            service.CreateTempFolder();
            var folder = service.GetTempFolderPath();
            var file = service.GenTempFileNameWithExtension("pptx");
            File.WriteAllText(file, "x");

            Assert.Equal(folder, Path.GetDirectoryName(file));
            Assert.Equal(".pptx", Path.GetExtension(file));
            Assert.NotEqual(file, service.GenTempFileNameWithExtension("pptx"));

            service.RemoveTempFolderAndFiles();
            Assert.False(Directory.Exists(folder));
            service.RemoveTempFolderAndFiles();
        }

        [Fact]
        public void WorkingCopyIsAWritableCopy()
        {
            var original = Path.GetTempFileName();
            File.WriteAllText(original, "deck");
            File.SetAttributes(original, FileAttributes.ReadOnly);
            try
            {
                var copy = WorkingCopy.Create(original);

                Assert.NotEqual(original, copy);
                Assert.Equal("deck", File.ReadAllText(copy));
                Assert.False(File.GetAttributes(copy).HasFlag(FileAttributes.ReadOnly));
                File.Delete(copy);
            }
            finally
            {
                File.SetAttributes(original, FileAttributes.Normal);
                File.Delete(original);
            }
        }

        [Fact]
        public void DurationInstrumentationKeepsTotalAndLatestPerName()
        {
            var instrumentation = new DurationInstrumentation();
            instrumentation.E(() => Thread.Sleep(30), "render");
            instrumentation.E(() => Thread.Sleep(5), "render");
            Assert.Throws<InvalidOperationException>(() => instrumentation.E(() => throw new InvalidOperationException(), "fails"));

            Assert.True(instrumentation.TotalTime >= 35);
            Assert.True(instrumentation.OperationsDurations["render"] < instrumentation.TotalTime);
            Assert.False(instrumentation.OperationsDurations.ContainsKey("fails"));
        }

        [Fact]
        public void DeferredGcReplacesThePendingTimer()
        {
            var first = DeferredGc.Schedule();
            var second = DeferredGc.Schedule(first);

            Assert.NotSame(first, second);
            Assert.Throws<ObjectDisposedException>(() => first.Change(0, Timeout.Infinite));
            second.Dispose();
        }

        [Fact]
        public void EnvironmentFacts()
        {
            Assert.Equal("Disabled", RegistryData.GetFIPSEnabledStatus());
            var assembly = typeof(TempFilesService).Assembly;
            Assert.Equal("Foundation.dll", Path.GetFileName(AssemblyLocalPath.Get(assembly)));
            Assert.True(File.Exists(AssemblyLocalPath.Get(assembly)));
            Assert.Equal(Path.GetDirectoryName(AssemblyLocalPath.Get(assembly)), AssemblyLocalFolder.Get(assembly));

            var synchronized = new Synchronized<int>(new object()) { Value = 5 };
            int value = synchronized;
            Assert.Equal(5, value);
        }

        [Fact]
        public void ChangeDetectionSeesEditsOfTheTimelineDocument()
        {
            var document = new TimelineDocument { CultureInfoName = "en-US" };
            document.Style = new TimelineStyleBuilder().Initialize();
            var task = new Task { Id = Guid.NewGuid(), Title = "Design", StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 13), Style = new ExplicitSetableTaskStyleBuilder().Initialize() };
            document.Tasks.Add(task);
            var detection = new ChangeDetectionTimelineDocument();

            detection.Init(document);
            Assert.False(detection.HasChanged(document));

            task.Title = "Design review";
            Assert.True(detection.HasChanged(document));
        }

        [Fact]
        public void SigningTimeIsReadFromTheCounterSignatureOfASignedFile()
        {
            var signed = TestSupport.ProgramRunner.OutputPath(Path.Combine("signed", "System.AppContext.dll"));

            var signingTime = SignedFileTimestamp.Get(signed);

            Assert.Equal(new DateTime(2019, 3, 28, 8, 59, 34, DateTimeKind.Utc), signingTime?.ToUniversalTime());
        }

        [Fact]
        public void AnUnsignedFileHasNoSignatureToRead()
        {
            var unsigned = AssemblyLocalPath.Get(typeof(TempFilesService).Assembly);
            Assert.Throws<System.ComponentModel.Win32Exception>(() => SignedFileTimestamp.Get(unsigned));
            Assert.Null(SignedFileTimestamp.Get(new System.Security.Cryptography.Pkcs.SignedCms()));
        }
    }
}
