/*
 * Builds the form by running InitializeComponent, which fills it with one manual-count control.
 */
using DevExpress.XtraEditors;
using MelvinixCore;
using MelvinixShared;

namespace QuateLin
{
    public partial class frmStManualN : XtraForm
    {
        public frmStManualN()
        {
            InitializeComponent();
        }
    }
}
