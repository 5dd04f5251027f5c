/*
 * Automation peer of the AlroLor Button: Invoke runs the button's command, or raises its Click
 * event when it has none, queued on the dispatcher like MenuItemAutomationPeerWithInvoke.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;

namespace AlroLor.BasicInput.Button
{
    internal class ButtonAutomationPeerWithInvoke : ButtonAutomationPeer, IInvokeProvider
    {
        public ButtonAutomationPeerWithInvoke(Button owner) : base(owner)
        {
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            return patternInterface == PatternInterface.Invoke ? this : base.GetPattern(patternInterface);
        }

        public void Invoke()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }

            if (!(Owner is Button button))
            {
                return;
            }

            button.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                if (button.Command != null && button.Command.CanExecute(button.CommandParameter))
                {
                    button.Command.Execute(button.CommandParameter);
                }
                else
                {
                    button.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                }
            }));
        }
    }
}
