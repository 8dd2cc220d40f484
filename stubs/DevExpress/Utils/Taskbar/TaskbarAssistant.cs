// Stand-in for DevExpress.Utils.Taskbar.TaskbarAssistant (DevExpress), which is not served.
using System.ComponentModel;

namespace DevExpress.Utils.Taskbar
{
    /// <summary>
    /// Links a form to the Windows taskbar button (jump lists, progress). The taskbar of Windows does not
    /// exist under Mono/X11, so the component holds nothing more.
    /// </summary>
    public class TaskbarAssistant : Component
    {
    }
}
