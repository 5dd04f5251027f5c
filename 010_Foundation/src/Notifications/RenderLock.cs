/*
 * Two empty marker classes that signal a render starting and a render ending.
 */
namespace Foundation.Notifications
{
    public class RenderStarted
    {
        
    }

    public class RenderEnded
    {
         
    }
}
