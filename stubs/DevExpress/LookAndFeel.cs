// Stands in for the DevExpress WinForms controls: look and feel and skins (DevExpress.LookAndFeel,
// DevExpress.Skins, DevExpress.UserSkins), written from the console's calls. These only style:
// the settings are kept, and the controls keep the system look.
using System;
using System.Collections.Generic;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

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
        internal static readonly List<string> RegisteredSkins = new List<string>();

        public static void EnableFormSkins() => FormSkins = true;
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the office skin names with the skin manager.</summary>
    public static class OfficeSkins
    {
        public static void Register()
        {
            foreach (var name in new[] { "Office 2010 Blue", "Office 2010 Black", "Office 2010 Silver" })
                if (!Skins.SkinManager.RegisteredSkins.Contains(name)) Skins.SkinManager.RegisteredSkins.Add(name);
        }
    }
}
