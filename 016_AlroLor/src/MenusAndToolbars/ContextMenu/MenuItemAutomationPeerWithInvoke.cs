/*
 * A MenuItem automation peer that also provides the Invoke pattern, letting UI automation clients
 * run the item's command, or raise Click when there is no command or it cannot execute.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Threading;

namespace AlroLor.MenusAndToolbars.ContextMenu
{
    internal class MenuItemAutomationPeerWithInvoke : MenuItemAutomationPeer, IInvokeProvider
    {
        public MenuItemAutomationPeerWithInvoke(MenuItem owner) : base(owner)
        {
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // Returning this peer for Invoke routes clients to the Invoke method below; all other
            // patterns come from MenuItemAutomationPeer.
            return patternInterface == PatternInterface.Invoke ? this : base.GetPattern(patternInterface);
        }

        public void Invoke()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }

            if (!(Owner is MenuItem menuItem))
            {
                return;
            }

            // BeginInvoke returns at once and the action runs later on the item's UI thread at
            // Input priority, so the caller is not blocked.
            menuItem.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                if (menuItem.Command != null && menuItem.Command.CanExecute(menuItem.CommandParameter))
                {
                    menuItem.Command.Execute(menuItem.CommandParameter);
                }
                else
                {
                    menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }
            }));
        }
    }
}
