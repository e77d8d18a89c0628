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
        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);

        public object Owner { get; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public string SkinName { get; set; } = "";

        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        internal static readonly List<string> RegisteredSkins = new List<string>();

        public static void EnableFormSkins() => AllowFormSkins = true;
        public static void DisableFormSkins() => AllowFormSkins = false;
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
