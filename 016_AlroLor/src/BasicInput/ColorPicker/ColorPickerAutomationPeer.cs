/*
 * Automation peer of the ColorPicker: it exposes the picker's popup through the ExpandCollapse
 * pattern.
 */
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace AlroLor.BasicInput.ColorPicker
{
    internal class ColorPickerAutomationPeer : FrameworkElementAutomationPeer, IExpandCollapseProvider
    {
        public ColorPickerAutomationPeer(ColorPicker owner) : base(owner)
        {
        }

        private ColorPicker ColorPicker => (ColorPicker)Owner;

        public ExpandCollapseState ExpandCollapseState =>
            ColorPicker.IsPopupOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;

        public override object GetPattern(PatternInterface patternInterface)
        {
            return patternInterface == PatternInterface.ExpandCollapse ? this : base.GetPattern(patternInterface);
        }

        public void Expand()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }

            ColorPicker.SetPopupOpen(true);
        }

        public void Collapse()
        {
            if (!IsEnabled())
            {
                throw new ElementNotEnabledException();
            }

            ColorPicker.SetPopupOpen(false);
        }

        protected override string GetClassNameCore() => nameof(ColorPicker);

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Custom;
    }
}
