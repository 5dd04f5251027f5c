/*
 * Lists the InfoBar action button options as int values, None=0 through ActionButtonOnly=4.
 */
namespace AlroLor.StatusAndInfo.InfoBar
{
    public enum ActionButton : int
    {
        None,
        HyperlinkButton,
        Button,
        Standard,
        ActionButtonOnly
    }
}
