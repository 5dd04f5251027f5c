/*
 * Describes a wizard workflow's window size, minimum size, window state and resize mode.
 */
using System.Windows;

namespace Foundation.Contracts.WizardWorkflow;

public interface IWizardWorkflow
{
    public Size Size { get; }
    public Size MinSize { get; }
    public WindowState WizardState { get; }
    public ResizeMode ResizeMode { get; }
}
