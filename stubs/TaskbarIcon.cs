// Stand-in for the tray-icon control of Hardcodet.Wpf.TaskbarNotification, which no package
// registry here serves. The program only names the type, so it is an empty class.
namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon
    {
    }
}
