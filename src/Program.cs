/*
 * Configures Windows Forms and DevExpress skinning, picks the application-wide skin, then runs
 * frmMainSTD as the main window until it closes.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.LookAndFeel;
using System;
using System.Windows.Forms;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq.Expressions;
using MelvinixCore;
using System.Data.SqlClient;
using MelvinixDataLib;

namespace QuateLin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        
        [STAThread]
        static void Main()
        {
            // Both rendering calls must run before any form or control is created, which is why
            // they come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            // The skin is looked up by name among the registered skins, so BonusSkins.Register
            // must run before this line.
            UserLookAndFeel.Default.SetSkinStyle("London Liquid Sky");
            Application.Run(new frmMainSTD());

        }
    }
}
