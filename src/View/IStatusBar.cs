/*
 * Status bar contract that is almost entirely write-only. A presenter sets text, tips, bitmaps and
 * visibility for the activity, status, error button, reclaimed, mode and running-mode areas, and
 * toggles menus that depend on initialisation. ActivityIndicatorVisible is the only property that
 * can also be read back.
 */
using FileServerFrontEnd.Model;
using System.Drawing;
using System.Windows.Forms;

namespace FileServerFrontEnd.View
{
    public interface IStatusBar
    {
        Bitmap ActivityIndicator { set; }

        bool ActivityIndicatorVisible { get; set; }

        bool ActivityTextVisible { set; }

        bool StatusTextVisible { set; }

        bool StatusTextSeparatorVisible { set; }

        bool ErrorButtonVisible { set; }

        string ErrorButtonText { set; }

        /// <summary>
        /// Receives the handler whose ButtonClicked is given the MainDialog as its parent when the
        /// error button is clicked.
        /// </summary>
        IStatusBarButtonClickHandler ErrorButtonHandler { set; }

        string ActivityText { set; }

        string StatusText { set; }

        bool ReclaimedTextVisible { set; }

        string ReclaimedText { set; }

        bool StatusInformationIconVisible { set; }

        Bitmap StatusInformationIcon { set; }

        string ModeText { set; }

        bool ModeTextVisible { set; }

        string ModeTip { set; }

        bool InitialisationSensitiveMenusEnabled { set; }

        Bitmap RunningModeIndicator { set;}

        bool RunningModeIndicatorVisible { set; }

        string RunningModeIndicatorText{ set; }

        string RunningModeIndicatorTip { set; }
    }
}
