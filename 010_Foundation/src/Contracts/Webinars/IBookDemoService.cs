/*
 * Decides from the license whether book-demo is enabled, reports overbooking for paid users and
 * exposes a CloseBookDemo event.
 */
using System;
using System.Windows;

namespace Foundation.Contracts.Webinars;

public interface IBookDemoService
{
    public bool GetBookDemoIsEnabledBasedOnLicense();
    public bool IsOverBookedForPaidUsers { get; }
    public event EventHandler CloseBookDemo;
}
