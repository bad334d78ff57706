/*
 * Declares this form's private filter and option enums and opens the stocktake bins dialog from a
 * button. Each enum takes integer values from 0 upward in declared order. The only logic here is
 * the click handler, which shows frmStocktakeLocations modally.
 */
using System;
using System.Net.Mail;
using System.Net.Security;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using DevExpress.SpreadsheetSource;
using MelvinixDataAccess;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using MelvinixLabel;
using MelvinixCore;
using melvinix;
using DevExpress.XtraReports.UI;
using static DevExpress.XtraPrinting.SendingMailEventArgs;
using MelvinixAccount;
using DevExpress.XtraSplashScreen;

namespace QuateLin
{
    public partial class frmStocktake : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Members number from 0 in declared order, so All is 0 and CountedOnly is 6; reordering
        /// changes any integer compared or stored elsewhere.
        /// </summary>
        private enum ACZVFilter
        {
            All,
            NoCons,
            Cons,
            ZeroVar,
            VarOnly,
            NotCounted,
            CountedOnly
        }

        private enum AUFFilter
        {
            All,
            Unfinalized,
            Finalized
        }

        private enum AutoManual
        {
            Auto,
            Manual
        }

        /// <summary>
        /// Unlike the other filters, All is declared last here, so its value is 2 rather than 0.
        /// </summary>
        private enum CONSFilter
        {
            NoCons,
            Cons,
            All
        }

        private enum CountOption
        {
            FirstCount,
            SecondCount
        }

        private enum NCWarningFilter
        {
            All,
            Warning,
            NoWarning
        }

        private enum NCZeroFilter
        {
            All,
            Zero,
            NotZero
        }

        public frmStocktake()
        {
            InitializeComponent();
        }

        private void btnSTLocations_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks this form until the bins dialog is closed.
            QuateLin.frmStocktakeLocations TL = new frmStocktakeLocations();
            TL.ShowDialog();
        }

    }

}
