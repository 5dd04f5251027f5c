// Stand-in for the WiX Burn engine API: the event arguments its callers read and set.
using System;

namespace WixToolset.BootstrapperApplicationApi
{
    /// <summary>HResult is the answer the application hands back to the engine (2 asks it to cancel).</summary>
    public class HResultEventArgs : EventArgs
    {
        public int HResult { get; set; }
    }

    public class CancellableHResultEventArgs : HResultEventArgs
    {
        public CancellableHResultEventArgs(bool cancelRecommendation = false) { Cancel = cancelRecommendation; }
        public bool Cancel { get; set; }
    }

    public class StatusEventArgs : HResultEventArgs
    {
        public StatusEventArgs(int status) { Status = status; }
        public int Status { get; }
    }

    public class CreateEventArgs : EventArgs
    {
        public CreateEventArgs(IEngine engine, IBootstrapperCommand command) { Engine = engine; Command = command; }
        public IEngine Engine { get; }
        public IBootstrapperCommand Command { get; }
    }

    /// <summary>Cancel starts true: the update check runs only when a handler clears it.</summary>
    public class DetectUpdateBeginEventArgs : CancellableHResultEventArgs
    {
        public DetectUpdateBeginEventArgs() : base(true) { }
    }

    public class DetectUpdateEventArgs : CancellableHResultEventArgs
    {
        public DetectUpdateEventArgs(string updateLocation, long size, string hash, UpdateHashType hashAlgorithm, string version)
        {
            UpdateLocation = updateLocation; Size = size; Hash = hash; HashAlgorithm = hashAlgorithm; Version = version;
        }
        public string UpdateLocation { get; }
        public long Size { get; }
        public string Hash { get; }
        public UpdateHashType HashAlgorithm { get; }
        public string Version { get; }
    }

    public class DetectUpdateCompleteEventArgs : StatusEventArgs
    {
        public DetectUpdateCompleteEventArgs(int status) : base(status) { }
    }

    public class DetectBeginEventArgs : CancellableHResultEventArgs
    {
        public DetectBeginEventArgs(RegistrationType registrationType) { RegistrationType = registrationType; }
        public RegistrationType RegistrationType { get; }
    }

    public class DetectCompleteEventArgs : StatusEventArgs
    {
        public DetectCompleteEventArgs(int status) : base(status) { }
    }

    public class DetectPackageCompleteEventArgs : StatusEventArgs
    {
        public DetectPackageCompleteEventArgs(string packageId, int status, PackageState state) : base(status)
        {
            PackageId = packageId; State = state;
        }
        public string PackageId { get; }
        public PackageState State { get; }
    }

    public class DetectRelatedBundleEventArgs : CancellableHResultEventArgs
    {
        public DetectRelatedBundleEventArgs(string productCode, RelationType relationType, string version)
        {
            ProductCode = productCode; RelationType = relationType; Version = version;
        }
        public string ProductCode { get; }
        public RelationType RelationType { get; }
        public string Version { get; }
    }

    public class PlanRelatedBundleEventArgs : CancellableHResultEventArgs
    {
        public PlanRelatedBundleEventArgs(RequestState recommendedState) { State = recommendedState; }
        public RequestState State { get; set; }
    }

    public class PlanCompleteEventArgs : StatusEventArgs
    {
        public PlanCompleteEventArgs(int status) : base(status) { }
    }

    public class ApplyBeginEventArgs : CancellableHResultEventArgs
    {
    }

    public class ApplyCompleteEventArgs : StatusEventArgs
    {
        public ApplyCompleteEventArgs(int status, ApplyRestart restart) : base(status) { Restart = restart; }
        public ApplyRestart Restart { get; }
    }

    public class ShutdownEventArgs : HResultEventArgs
    {
        public BOOTSTRAPPER_SHUTDOWN_ACTION Action { get; set; }
    }

    public class CacheAcquireResolvingEventArgs : CancellableHResultEventArgs
    {
        public CacheAcquireResolvingEventArgs(string packageOrContainerId, string downloadUrl, bool foundLocal)
        {
            PackageOrContainerId = packageOrContainerId; DownloadUrl = downloadUrl; FoundLocal = foundLocal;
        }
        public string PackageOrContainerId { get; }
        public string DownloadUrl { get; }
        public bool FoundLocal { get; }
    }

    public class CacheAcquireProgressEventArgs : CancellableHResultEventArgs
    {
        public CacheAcquireProgressEventArgs(int overallPercentage) { OverallPercentage = overallPercentage; }
        public int OverallPercentage { get; }
    }

    public class ProgressEventArgs : CancellableHResultEventArgs
    {
        public ProgressEventArgs(int progressPercentage, int overallPercentage, bool cancelRecommendation)
            : base(cancelRecommendation)
        {
            ProgressPercentage = progressPercentage; OverallPercentage = overallPercentage;
        }
        public int ProgressPercentage { get; }
        public int OverallPercentage { get; }
    }

    public class ExecuteProgressEventArgs : CancellableHResultEventArgs
    {
        public ExecuteProgressEventArgs(int overallPercentage) { OverallPercentage = overallPercentage; }
        public int OverallPercentage { get; }
    }

    public class ExecutePackageBeginEventArgs : CancellableHResultEventArgs
    {
        public ExecutePackageBeginEventArgs(string packageId, ActionState action)
        {
            PackageId = packageId; Action = action;
        }
        public string PackageId { get; }
        public ActionState Action { get; }
    }

    /// <summary>Status is the package's own result; HResult is the application's answer.</summary>
    public class ExecutePackageCompleteEventArgs : StatusEventArgs
    {
        public ExecutePackageCompleteEventArgs(string packageId, int status) : base(status) { PackageId = packageId; }
        public string PackageId { get; }
    }
}
