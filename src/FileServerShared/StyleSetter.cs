using System.Windows.Forms;

namespace FileServerShared
{
    /// <summary>
    /// Sets forms style to the Office 2010 Silver skin for text entry dialogs
    /// </summary>
    public class StyleSetter
    {
        /// <summary>
        /// Changes process-wide settings, so it must be constructed before any window is created.
        /// Otherwise SetCompatibleTextRenderingDefault throws InvalidOperationException.
        /// </summary>
        public StyleSetter()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.OfficeSkins.Register();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Office 2010 Silver");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }

   
}
