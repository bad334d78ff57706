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
            // The control's Close disposes the control; the window, which holds nothing else, closes with it.
            tool.Disposed += (s, e) => { if (!Disposing) Close(); };
        }
    }
}
