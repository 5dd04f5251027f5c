using System;
using System.Windows;

namespace AlroLor.StatusAndInfo.Progress
{
    // This classifies the different ProgressBar status
    public enum Status
    {
        Running,
        Paused,
        Error,
    }
}
