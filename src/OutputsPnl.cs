/*
 * Builds one group box per output that edits its function, pulse or biswitch mode, inversion and
 * pulse length. Any function except the two "Not used" entries shows the settings panel, and InUse
 * reports whether that panel is enabled. The duration picker is enabled only in pulse mode, and
 * lengths pass in and out as whole seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace WL800_Loader
{
    public class OutputsPnl : GroupBox
    {
        /// <summary>
        /// True for every function except indices 4 and 5, once a selection exists.
        /// </summary>
        public bool InUse { get { return pnl_out.Enabled; } }

        public int Function
        {
            get { return cbx_function.SelectedIndex; }
            // Setting the index raises the change handler, which shows or hides the settings
            // panel.
            set { if (value < cbx_function.Items.Count) cbx_function.SelectedIndex = value; Invalidate(); }
        }

        public bool Inverted
        {
            get { return cb_inversion.Checked; }
            set { cb_inversion.Checked = value; Invalidate(); }
        }

        public bool Pulse 
        { 
            get { return rb_pulse.Checked;} 
            // Both buttons share pnl_out, so checking one unchecks the other.
            set 
            { 
                if(value) rb_pulse.Checked = true;
                else rb_biswitch.Checked = true;
                Invalidate(); 
            } 
        }

        public int PulseLen
        { 
            get 
            { 
                DateTime d = dt_pulse.Value;
                // The picker holds only a time of day, up to 86399 s, so the value is capped to
                // fit 16 bits.
                int pulse = 3600 * d.Hour + 60 * d.Minute + d.Second;
                if (pulse > 65535) pulse = 65535;
                return pulse;
            } 
            set 
            {
                // Seconds are split into h:m:s on a fixed date, so 90 becomes 00:01:30. Values of
                // 86400 or more give an hour DateTime rejects.
                dt_pulse.Value = new DateTime(2000, 1, 1, value / 3600, (value % 3600) / 60, (value % 3600) % 60);

                Invalidate();
            }
        }


        #region Output function UI
        ComboBox cbx_function = new ComboBox();
        Panel pnl_out = new Panel();

        CheckBox cb_inversion = new CheckBox();
        Label lb_pulse = new Label();
        DateTimePicker dt_pulse = new DateTimePicker();
        RadioButton rb_pulse = new RadioButton();
        RadioButton rb_biswitch = new RadioButton();

#endregion

        public OutputsPnl(Point location, int idx, string name)
        {
            int h = 33;
            int extra_width = 102;
            // Each box is 48 px tall and stacked 50 px apart.
            this.Size = new Size(631+extra_width, h+15);
            this.Location = new Point(location.X, location.Y + (h + 17) * idx);
            this.Text = name;

            cbx_function.Size = new Size(100, 21);
            cbx_function.Location = new Point(7, 19);

            // The index is the function number, so the two "Not used" entries keep Arm/disarm at
            // index 6.
            cbx_function.Items.AddRange(new object[] {
            "Manual",
            "Arm",
            "Disarm",
            "Clear alarm",
            "Not used",
            "Not used",
            "Arm/disarm"});
            cbx_function.SelectedIndexChanged += new EventHandler(cbx_function_SelectedIndexChanged);
            this.Controls.Add(cbx_function);

            pnl_out.Size = new Size(466, 27);
            pnl_out.Location = new Point(162+extra_width, 13);
            pnl_out.Enabled = false;
            pnl_out.Visible = false;
            this.Controls.Add(pnl_out);

            // Add mode
            rb_pulse.Text = "Pulse";
            rb_pulse.AutoSize = true;
            // Pulse mode is checked from the start, so the duration picker begins enabled.
            rb_pulse.Checked = true;
            rb_pulse.Location = new Point(12, 7);
            rb_pulse.FlatStyle = FlatStyle.Flat;
            rb_pulse.CheckedChanged += new EventHandler(rb_pulse_CheckedChanged);
            pnl_out.Controls.Add(rb_pulse);

            rb_biswitch.Text = "Biswitch";
            rb_biswitch.AutoSize = true;
            rb_biswitch.Location = new Point(287, 7);
            rb_biswitch.FlatStyle = FlatStyle.Flat;
            pnl_out.Controls.Add(rb_biswitch);

            cb_inversion.Text = "Inversion";
            cb_inversion.AutoSize = true;
            cb_inversion.Location = new Point(370, 7);
            cb_inversion.FlatStyle = FlatStyle.Flat;
            pnl_out.Controls.Add(cb_inversion);

            lb_pulse.Text = "Duration (hh:mm:ss):";
            lb_pulse.AutoSize = true;
            lb_pulse.Location = new Point(79, 9);
            pnl_out.Controls.Add(lb_pulse);

            dt_pulse.Size = new Size(74, 20);
            dt_pulse.Location = new Point(188, 7);
            dt_pulse.Format = DateTimePickerFormat.Custom;
            dt_pulse.CustomFormat = "HH:mm:ss";
            dt_pulse.ShowUpDown = true;
            dt_pulse.Value = new DateTime(2021, 2, 4, 0, 0, 0, 0);
            pnl_out.Controls.Add(dt_pulse);


        }




        #region UI Events
        private void cbx_function_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_out.Enabled = false;
            pnl_out.Visible = false;
            // -1 (no selection) and the two "Not used" entries keep the panel hidden.
            if(cbx_function.SelectedIndex >= 0 && cbx_function.SelectedIndex != 4 && cbx_function.SelectedIndex != 5)
            {
                pnl_out.Enabled = true;
                pnl_out.Visible = true;
            }
        }

        private void rb_pulse_CheckedChanged(object sender, EventArgs e)
        {
            // In biswitch mode the duration is grayed out but keeps its value.
            dt_pulse.Enabled = rb_pulse.Checked;
            lb_pulse.Enabled = rb_pulse.Checked;
        }

        #endregion
    }
}
