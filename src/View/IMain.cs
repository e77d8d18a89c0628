/*
 * Main window contract exposing its WinForms Form and whether modal dialogs are open.
 */
using System.Windows.Forms;

namespace FileServerFrontEnd.View
{
    public interface IMain
    {
        bool IsShowingModalDialogs();
        Form Form { get; }
    }
}
