using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaskScheduler
{
    // The rest of the Task Scheduler 2.0 interop (taskschd.dll) that Program uses: only the members it calls,
    // each interface in its COM vtable order (_VtblGap methods stand for the members that are not declared).

    [ComImport]
    [Guid("2FABA4C7-4DA9-4013-9697-20CC3FD40F85")]
    [TypeIdentifier]
    public interface ITaskService
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITaskFolder GetFolder([In][MarshalAs(UnmanagedType.BStr)] string Path);

        void _VtblGap1_1();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITaskDefinition NewTask([In] uint flags);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Connect([Optional][In][MarshalAs(UnmanagedType.Struct)] object serverName, [Optional][In][MarshalAs(UnmanagedType.Struct)] object user, [Optional][In][MarshalAs(UnmanagedType.Struct)] object domain, [Optional][In][MarshalAs(UnmanagedType.Struct)] object password);
    }

    /// <summary>The Task Scheduler service object: <c>new TaskScheduler()</c> creates the TaskScheduler coclass.</summary>
    [ComImport]
    [Guid("2FABA4C7-4DA9-4013-9697-20CC3FD40F85")]
    [CoClass(typeof(TaskSchedulerClass))]
    public interface TaskScheduler : ITaskService
    {
    }

    [ComImport]
    [Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TaskSchedulerClass
    {
    }

    [ComImport]
    [Guid("BAE54997-48B1-4CBE-9965-D6BE263EBEA4")]
    [TypeIdentifier]
    public interface IAction
    {
    }

    [ComImport]
    [Guid("8FD4711D-2D02-4C8C-87E3-EFF699DE127E")]
    [TypeIdentifier]
    public interface ITaskSettings
    {
        bool AllowDemandStart { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        void _VtblGap1_6();

        bool StopIfGoingOnBatteries { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        bool DisallowStartIfOnBatteries { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        void _VtblGap2_2();

        bool StartWhenAvailable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        void _VtblGap3_6();

        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        string DeleteExpiredTaskAfter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        int Priority { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        void _VtblGap4_6();

        bool RunOnlyIfIdle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        bool WakeToRun { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }

    [ComImport]
    [Guid("85DF5081-1B24-4F32-878A-D9D14DF4CB77")]
    [TypeIdentifier]
    public interface ITriggerCollection
    {
        void _VtblGap1_3();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITrigger Create([In] _TASK_TRIGGER_TYPE2 Type);
    }

    [ComImport]
    [Guid("09941815-EA89-4B5B-89E0-2A773801FAC3")]
    [TypeIdentifier]
    public interface ITrigger
    {
        void _VtblGap1_7();

        string StartBoundary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        string EndBoundary { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }

    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0
    }

    public enum _TASK_RUNLEVEL
    {
        TASK_RUNLEVEL_HIGHEST = 1
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_INTERACTIVE_TOKEN = 3
    }

    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_TIME = 1
    }

    public enum _TASK_CREATION
    {
        TASK_CREATE_OR_UPDATE = 6
    }
}
