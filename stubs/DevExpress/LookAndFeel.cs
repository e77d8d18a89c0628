// Stands in for the DevExpress WinForms controls: look and feel and skins (DevExpress.LookAndFeel,
// DevExpress.Skins, DevExpress.UserSkins), written from the console's calls. These only style:
// the settings are kept, and the controls keep the system look.

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Skin }

    /// <summary>The style settings of a control, or the application's defaults (Default).</summary>
    public class UserLookAndFeel
    {
        string skinName = "";

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;

        public void SetSkinStyle(string skinName)
        {
            this.skinName = skinName;
            Style = LookAndFeelStyle.Skin;
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        internal static bool FormSkins { get; private set; }
        internal static bool OfficeSkinsRegistered { get; set; }

        public static void EnableFormSkins() => FormSkins = true;
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Makes the office skins known to the skin manager.</summary>
    public static class OfficeSkins
    {
        public static void Register() => Skins.SkinManager.OfficeSkinsRegistered = true;
    }
}
