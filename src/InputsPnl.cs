/*
 * Builds one group box per input that edits its function, its CID report and its loop settings,
 * and turns the report into a five-byte message and back. Choosing "CID report" shows the inner
 * panel. The Custom box swaps between preset pickers, fed by the CID table, and raw hex text
 * boxes. Picking a preset refills the group and zone pickers from the name lists given to
 * SetSysNames, so those pickers stay empty until both a preset and the lists exist. The Cid getter
 * reads whichever mode is active, and its setter selects a matching preset or falls back to custom
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace WL800_Loader
{
    public class InputsPnl : GroupBox
    {
        /// <summary>
        /// The inner panel is enabled only while Function is index 1, so this is true just for "CID
        /// report".
        /// </summary>
        public bool InUse { get { return pnl_in.Enabled; } }

        public int Function
        {
            get { return cbx_function.SelectedIndex; }
            // Setting index 1 raises the change handler, which shows the CID panel.
            set { if(value < cbx_function.Items.Count) cbx_function.SelectedIndex = value; Invalidate(); }
        }

        /// <summary>
        /// The five bytes are one header byte followed by 32 bits: a 12-bit code, an 8-bit group
        /// and a 12-bit zone, packed high nibble first.
        /// </summary>
        public byte[] Cid
        {
            get
            {
                byte[] a = new byte[5];

                // These defaults are what the getter sends when nothing is selected or parsing
                // fails: ID 1 and all numbers zero.
                byte id = 1;
                ushort code = 0;
                byte group = 0;
                ushort zone = 0;

                if (cb_custom.Checked)
                {
                    string codes = tb_cid_custom_code.Text;
                    string groups = tb_cid_custom_group.Text;
                    string zones = tb_cid_custom_zone.Text;

                    try
                    {
                        // A four-digit code carries the ID in its first hex digit. For "3130", the
                        // ID becomes 3 and the code 0x130. A leading digit other than 1 or 3 is
                        // dropped and the ID stays 1.
                        if (codes.Length > 3)
                        {
                            byte custom_id = Convert.ToByte(codes.Substring(0, 1), 16);
                            if(custom_id==1 || custom_id==3)
                                id = custom_id;
                            codes = codes.Substring(1, 3);
                        }

                        // Fields are parsed in order, so a bad group text keeps the parsed code
                        // while group and zone stay 0.
                        code = Convert.ToUInt16(codes, 16);
                        group = Convert.ToByte(groups, 16);
                        zone = Convert.ToUInt16(zones, 16);
                    }
                    catch { }
                }
                else
                {
                    // Preset path: the code and ID come from the table, and the picker positions
                    // are shifted by each type's offset to give the numbers.
                    if (cbx_cid.SelectedIndex >= 0 && cbx_cid.SelectedIndex < CidTable.Count)
                    {
                        CID_Entry cid = CidTable[cbx_cid.SelectedIndex];
                        id = cid.ID;
                        code = cid.Code;
                        group = 0;
                        if (cbx_g.SelectedIndex != -1)
                        {
                            // With a Zone group type, picker index 0 gives group 1.
                            group = (byte)(cbx_g.SelectedIndex + CID_Entry.GetOffsetFromGZType(cid.Group_type));
                            // Without a zone selection the zone stays 0.
                            if (cbx_z.SelectedIndex != -1)
                                zone = (ushort)(cbx_z.SelectedIndex + CID_Entry.GetOffsetFromGZType(cid.Zone_type));
                        }
                    }
                }

                // The header is 0x06 for every ID except 3, which gets 0x07; the setter reverses
                // only this pair.
                a[0] = 0x06;

                if (id == 3) a[0] = 0x07;

                // For code 0x130, group 0x01 and zone 0x005 the bytes are 06 13 00 10 05. The byte
                // casts drop bits that belong to the neighbouring field.
                a[1] = (byte)(code >> 4);
                a[2] = (byte)((code << 4) | (group >> 4));
                a[3] = (byte)((group << 4) | (zone >> 8));
                a[4] = (byte)(zone);

                return a;
            }

            set {  
                byte id = 1;
                ushort code = 0;
                byte group = 0;
                ushort zone = 0;

                // Input of any other length leaves every control unchanged.
                if (value.Length == 5)
                {

                    id = 1;

                    if (value[0] == 0x07)
                        id = 3;

                    // Reverses the getter's packing: 06 13 00 10 05 gives code 0x130, group 0x01
                    // and zone 0x005.
                    code = (ushort)((value[1] << 4) | (value[2] >> 4));
                    group = (byte)((value[2] << 4) | (value[3] >> 4));
                    zone = (ushort)(((value[3]&0x0F) << 8) | value[4]);

                    // Look for code in table
                    bool found = false;
                    for (int i = 0; i < CidTable.Count; i++)
                    {
                        // A preset matches only when both its code and its ID agree, and the first
                        // match in table order wins.
                        if (CidTable[i].Code == code && CidTable[i].ID == id)
                        {
                            found = true;
                            // Changing the index raises cbx_cid_SelectedIndexChanged, which
                            // reloads the group and zone pickers before they are set below.
                            cbx_cid.SelectedIndex = i;
                            break;
                        }
                    }

                    if (found)
                    {
                        CID_Entry cid = CidTable[cbx_cid.SelectedIndex];

                        // Unchecking raises cb_custom_CheckedChanged, which brings the preset
                        // panel to view.
                        cb_custom.Checked = false;

                        // A stored group of 0 with an offset of 1 gives -1, which clears the
                        // selection. A number past the list end leaves the earlier selection in
                        // place.
                        if (group - CID_Entry.GetOffsetFromGZType(cid.Group_type) < cbx_g.Items.Count)
                            cbx_g.SelectedIndex = group - CID_Entry.GetOffsetFromGZType(cid.Group_type);

                        if (zone - CID_Entry.GetOffsetFromGZType(cid.Zone_type) < cbx_z.Items.Count)
                            cbx_z.SelectedIndex = zone - CID_Entry.GetOffsetFromGZType(cid.Zone_type);

                    }
                    else
                    {
                        // The code box gets the ID digit followed by three hex digits, so ID 1
                        // with code 0x130 shows "1130", which the getter parses back the same way.
                        cb_custom.Checked = true;
                        tb_cid_custom_code.Text = id.ToString() + code.ToString("X3");
                        tb_cid_custom_group.Text = group.ToString("X2");
                        tb_cid_custom_zone.Text = zone.ToString("X3");
                    }
                        
                }

                Invalidate(); 
            }
        }

        public bool Restore
        {
            // The getter reads the checkbox of the active mode, while the setter writes both so
            // that switching modes keeps the value.
            get
            {
                if (cb_custom.Checked)
                    return cb_restore_custom.Checked;
                else
                    return cb_restore.Checked;
            }
            set { cb_restore_custom.Checked = value; cb_restore.Checked = value; Invalidate(); }
        }

        public int LoopType
        {
            get { return cbx_loop_type.SelectedIndex; }
            set { if (value < cbx_loop_type.Items.Count) cbx_loop_type.SelectedIndex = value; Invalidate(); }
        }

        public int LoopSpeed
        {
            // The list has 256 entries in tenths of a second, so the index equals the speed in
            // tenths: index 15 is 1.5 s.
            get { return ud_loop_speed.SelectedIndex; }
            set { if (value < ud_loop_speed.Items.Count) ud_loop_speed.SelectedIndex = value; Invalidate(); }
        }

        public int LoopNoReact
        {
            get 
            { 
                DateTime d = dt_loop_noreact.Value;
                // The picker holds only a time of day, up to 23:59:59 (86399 s), so the value is
                // capped to fit 16 bits.
                int noreact = 3600 * d.Hour + 60 * d.Minute + d.Second;
                if (noreact > 65535) noreact = 65535;
                return noreact;
            }
            set
            {
                // The date part is ignored, and seconds are split into h:m:s, so 3725 becomes
                // 01:02:05. Values of 86400 or more give an hour DateTime rejects.
                dt_loop_noreact.Value = new DateTime(2000, 1, 1, value / 3600, (value % 3600) / 60, (value % 3600) % 60);

                Invalidate();
            }
        }

        #region Input CID function UI

        ComboBox cbx_function = new ComboBox();
        ComboBox cbx_cid = new ComboBox();
        CheckBox cb_restore = new CheckBox();
        CheckBox cb_custom = new CheckBox();
        ComboBox cbx_g = new ComboBox();
        ComboBox cbx_z = new ComboBox();
        Label lb_loop_type = new Label();
        Label lb_loop_speed = new Label();
        Label lb_loop_ract = new Label();

        ComboBox cbx_loop_type = new ComboBox();
        DomainUpDown ud_loop_speed = new DomainUpDown();
        DateTimePicker dt_loop_noreact = new DateTimePicker();


        Panel pnl_in = new Panel();
        Panel pnl_cid = new Panel();

        Panel pnl_cid_custom = new Panel();
        Label lb_cid_custom_code = new Label();
        Label lb_cid_custom_group = new Label();
        Label lb_cid_custom_zone = new Label();
        TextBox tb_cid_custom_code = new TextBox();
        TextBox tb_cid_custom_group = new TextBox();
        TextBox tb_cid_custom_zone = new TextBox();

        CheckBox cb_restore_custom = new CheckBox();

        /// <summary>
        /// A copy of the constructor's table; cbx_cid lists it in the same order, so a picker index
        /// is also a table index.
        /// </summary>
        List<CID_Entry> CidTable = new List<CID_Entry>();
        /// <summary>
        /// One list per GZType value, 0 to 5, each holding ParamPair items whose tb_Name text fills
        /// the pickers.
        /// </summary>
        List<List<object>> SysNames = new List<List<object>>();

        Label lb_not_used = new Label();

#endregion


        /// <summary>
        /// Rebuilding the pickers clears their items, so the old positions are saved and restored
        /// when they still fit the new lists.
        /// </summary>
        public void SetSysNames(List<List<object>> sys_names)
        {
            SysNames.Clear();
            SysNames.AddRange(sys_names);

            int old_idx_group = cbx_g.SelectedIndex;
            int old_idx_zone = cbx_z.SelectedIndex;

            ReloadGroupZoneEntries();

            // An old index of -1 passes this check and keeps the picker empty.
            if (old_idx_group < cbx_g.Items.Count)
                cbx_g.SelectedIndex = old_idx_group;

            if (old_idx_zone < cbx_z.Items.Count)
                cbx_z.SelectedIndex = old_idx_zone;
        }

        public InputsPnl(Point location, int idx, string name, List<CID_Entry> cid_table)
        {
            int extra_width = 102;
            // Each box is 79 px tall and stacked 81 px apart, so idx 2 sits 162 px below location.
            this.Size = new Size(631+extra_width, 79);
            this.Location = new Point(location.X, location.Y + 81 * idx);
            this.Text = name;

            CidTable.Clear();
            CidTable.AddRange(cid_table);

            cbx_function.Size = new Size(100, 21);
            cbx_function.Location = new Point(7, 19);
            cbx_function.Items.AddRange(new object[] {
            "Not used",
            "CID report"});
            cbx_function.SelectedIndexChanged += new EventHandler(cbx_function_SelectedIndexChanged);
            this.Controls.Add(cbx_function);

            pnl_in.Size = new Size(466, 60);
            pnl_in.Location = new Point(162+extra_width, 13);
            // Hidden until Function becomes "CID report".
            pnl_in.Enabled = false;
            pnl_in.Visible = false;
            this.Controls.Add(pnl_in);


            // Extra info

            lb_loop_type.Text = "Loop type:";
            lb_loop_type.AutoSize = true;
            lb_loop_type.Location = new Point(3, 38);
            pnl_in.Controls.Add(lb_loop_type);

            lb_loop_speed.Text = "Loop speed:";
            lb_loop_speed.AutoSize = true;
            lb_loop_speed.Location = new Point(114, 38);
            pnl_in.Controls.Add(lb_loop_speed);

            lb_loop_ract.Text = "No reaction (hh:mm:ss):";
            lb_loop_ract.AutoSize = true;
            lb_loop_ract.Location = new Point(262, 38);
            pnl_in.Controls.Add(lb_loop_ract);

            cbx_loop_type.Size = new Size(38, 21);
            cbx_loop_type.Location = new Point(66, 35);
            cbx_loop_type.Items.AddRange(new object[] {
            "NO",
            "NC"});
            pnl_in.Controls.Add(cbx_loop_type);

            ud_loop_speed.Size = new Size(55, 20);
            ud_loop_speed.Location = new Point(186, 35);
            // Entry i reads as i/10 seconds, giving 0s to 25.5s.
            for (int i = 0; i < 256; i++) ud_loop_speed.Items.Add((i / 10f).ToString() + "s");

            pnl_in.Controls.Add(ud_loop_speed);

            dt_loop_noreact.Size = new Size(74, 20);
            dt_loop_noreact.Location = new Point(386, 35);
            dt_loop_noreact.Format = DateTimePickerFormat.Custom;
            dt_loop_noreact.CustomFormat = "HH:mm:ss";
            dt_loop_noreact.ShowUpDown = true;
            // Only the time part matters; starting at midnight means zero seconds.
            dt_loop_noreact.Value = new DateTime(2021,02,04,0,0,0,0);
            pnl_in.Controls.Add(dt_loop_noreact);


            // Cid programming
            cb_custom.Text = "Custom";
            cb_custom.AutoSize = true;
            cb_custom.Location = new Point(13, 7);
            cb_custom.FlatStyle = FlatStyle.Flat;
            cb_custom.CheckedChanged += new EventHandler(cb_custom_CheckedChanged);
            pnl_in.Controls.Add(cb_custom);

            

            // Preset selection
            pnl_cid.Size = new Size(385, 25);
            // Both the preset and custom panels share this spot, and cb_custom's handler hides one
            // of them.
            pnl_cid.Location = new Point(77, 4);
            pnl_cid.Enabled = true;
            pnl_cid.Visible = true;
            pnl_in.Controls.Add(pnl_cid);

            cbx_cid.Size = new Size(100, 21);
            cbx_cid.Location = new Point(2, 2);
            foreach (CID_Entry e in CidTable)
            {
                cbx_cid.Items.Add(e.Name);
            }
            cbx_cid.SelectedIndexChanged += new EventHandler(cbx_cid_SelectedIndexChanged);
            pnl_cid.Controls.Add(cbx_cid);

            cb_restore.Text = "+Restore";
            cb_restore.AutoSize = true;
            cb_restore.Location = new Point(108, 3);
            cb_restore.FlatStyle = FlatStyle.Flat;
            pnl_cid.Controls.Add(cb_restore);

            cbx_g.Size = new Size(100, 21);
            // The picker stays empty until a preset is chosen.
            cbx_g.Location = new Point(177, 2);
            // cbx_g filled in changed handler of cbx_cid
            pnl_cid.Controls.Add(cbx_g);

            cbx_z.Size = new Size(100, 21);
            cbx_z.Location = new Point(283, 2);
            // cbx_z filled in changed handler of cbx_cid
            pnl_cid.Controls.Add(cbx_z);


            // Custom input programmig
            pnl_cid_custom.Size = new Size(385, 25);
            pnl_cid_custom.Location = new Point(77, 4);
            pnl_cid_custom.Enabled = true;
            pnl_cid_custom.Visible = true;
            pnl_in.Controls.Add(pnl_cid_custom);

            lb_cid_custom_code.Text = "Code:";
            lb_cid_custom_code.AutoSize = true;
            lb_cid_custom_code.Location = new Point(2, 5);
            pnl_cid_custom.Controls.Add(lb_cid_custom_code);

            lb_cid_custom_group.Text = "Group:";
            lb_cid_custom_group.AutoSize = true;
            lb_cid_custom_group.Location = new Point(103, 5);
            pnl_cid_custom.Controls.Add(lb_cid_custom_group);

            lb_cid_custom_zone.Text = "Zone:";
            lb_cid_custom_zone.AutoSize = true;
            lb_cid_custom_zone.Location = new Point(209, 5);
            pnl_cid_custom.Controls.Add(lb_cid_custom_zone);


            cb_restore_custom.Text = "+Restore";
            cb_restore_custom.AutoSize = true;
            cb_restore_custom.Location = new Point(316, 3);
            cb_restore_custom.FlatStyle = FlatStyle.Flat;
            pnl_cid_custom.Controls.Add(cb_restore_custom);


            tb_cid_custom_code.Size = new Size(64, 20);
            tb_cid_custom_code.Location = new Point(37, 2);
            pnl_cid_custom.Controls.Add(tb_cid_custom_code);

            tb_cid_custom_group.Size = new Size(64, 20);
            tb_cid_custom_group.Location = new Point(143, 2);
            pnl_cid_custom.Controls.Add(tb_cid_custom_group);

            tb_cid_custom_zone.Size = new Size(64, 20);
            tb_cid_custom_zone.Location = new Point(244, 2);
            pnl_cid_custom.Controls.Add(tb_cid_custom_zone);

        }

        /// <summary>
        /// Fills the group and zone pickers for the chosen preset. Nothing is added unless the type
        /// is not None and SysNames holds exactly six lists, so an earlier SetSysNames call is
        /// needed.
        /// </summary>
        private void ReloadGroupZoneEntries()
        {
            // No preset or an index past the table leaves both pickers as they were.
            if (cbx_cid.SelectedIndex < 0)
                return;

            if (CidTable.Count <= cbx_cid.SelectedIndex)
                return;


            CID_Entry cid = CidTable[cbx_cid.SelectedIndex];

            // Items are cleared even when no names follow, so a preset without a group shows an
            // empty picker.
            cbx_g.Items.Clear();
            if (cid.Group_type != CID_Entry.GZType.None)
            {
                if (SysNames.Count == (int)CID_Entry.GZType.None)
                {
                    if (SysNames[(int)cid.Group_type].Count > 0)
                    {
                        foreach (var e in SysNames[(int)cid.Group_type])
                            cbx_g.Items.Add(((ParamPair)e).tb_Name.Text);
                    }
                }
            }

            cbx_z.Items.Clear();
            if (cid.Zone_type != CID_Entry.GZType.None)
            {
                if (SysNames.Count == (int)CID_Entry.GZType.None)
                {
                    if (SysNames[(int)cid.Zone_type].Count > 0)
                    {
                        foreach (var e in SysNames[(int)cid.Zone_type])
                            cbx_z.Items.Add(((ParamPair)e).tb_Name.Text);
                    }
                }
            }

            // Presets without a restore variant also uncheck the box, so Restore reads false for
            // them in preset mode.
            if (cid.Restore)
            {
                cb_restore.Enabled = true;
            }
            else
            {
                cb_restore.Checked = false;
                cb_restore.Enabled = false;
            }
        }


        private void cbx_cid_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadGroupZoneEntries();
        }



        #region UI Events

        /// <summary>
        /// Only index 1 shows the CID panel; "Not used" and no selection both hide it and make
        /// InUse false.
        /// </summary>
        private void cbx_function_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_in.Enabled = false;
            pnl_in.Visible = false;

            if (cbx_function.SelectedIndex == 1)
            {
                pnl_in.Enabled = true;
                pnl_in.Visible = true;
            }
        }

        /// <summary>
        /// Swaps which of the two overlapping panels is visible; the values in the hidden one are
        /// kept.
        /// </summary>
        private void cb_custom_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_custom.Checked)
            {
                pnl_cid.Visible = false;
                pnl_cid_custom.Visible = true;
            }
            else
            {
                pnl_cid_custom.Visible = false;
                pnl_cid.Visible = true;
            }
        }


        #endregion
    }

}
