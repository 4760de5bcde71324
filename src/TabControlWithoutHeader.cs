using System;
using System.Windows.Forms;

// Create a subclass of the TabControl and override its WndProc method
// to hide the tab headers. 

namespace WL800_Loader
{
    /// <summary>
    /// A TabControl whose tab strip is hidden outside design mode, so pages can only be switched
    /// from code.
    /// </summary>
    public class TabControlWithoutHeader : TabControl
    {
        public TabControlWithoutHeader()
        {
            if (!this.DesignMode)
            {
                // Set only at run time, so the designer keeps the normal tabbed look.
                this.Multiline = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Answering this tab-control message with 1 leaves the page area covering the header
            // strip. In design mode it is passed on, so the headers stay visible for editing.
            if (m.Msg == 0x1328 && !this.DesignMode)
                m.Result = (IntPtr)1;
            else
                base.WndProc(ref m);
        }
	};
}
