/*
 * A wizard window's saved width, height and maximized state.
 */
namespace Foundation.Contracts
{
    public sealed class WizardUserSizeDto
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsMaximized { get; set; }
    }
}
