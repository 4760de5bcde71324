/*
 * Lays out and wires several settings and test tab pages of the main form. These are two
 * receiver-reporting group boxes, a page with reporting-period settings and a register button, a
 * remote-server page, an inputs/outputs page, a names page with six scrollable panels, and the two
 * test pages tp_test_auto and tp_test. InitializeSettingsTabs only assigns properties to controls
 * that already exist as fields, nests them with Controls.Add and subscribes handlers defined
 * elsewhere in the partial class. It constructs no control, so every field it touches must be
 * instantiated first. Several groups and controls start disabled or hidden, and nothing in this
 * method turns them back on.
 */
namespace WL800_Loader
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using UsbLibrary;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Assigns layout, captions and event wiring to controls that must already be constructed.
        /// The method never creates a control, so any field it touches that is still null throws
        /// NullReferenceException at its first property access. Handlers are attached with +=, so
        /// calling the method twice would subscribe each one twice, and every later CheckedChanged,
        /// SelectedIndexChanged or Click would run its handler twice. Call it exactly once, before
        /// the form is first shown.
        /// </summary>
        private void InitializeSettingsTabs()
        {
            //
            // gbx_r_ch2
            //
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_prot_t);
            // Children added to a GroupBox take Location values relative to that box, not to the
            // tab page, so x=16 and x=509 further down are measured from the box's left edge. In
            // WinForms the earliest-added child is frontmost in the z-order. That only matters
            // where child bounds overlap.
            this.gbx_r_ch2.Controls.Add(this.cbx_r_ch2_prot);
            this.gbx_r_ch2.Controls.Add(this.chb_r_ch2_use_sys_acc);
            this.gbx_r_ch2.Controls.Add(this.tb_r_ch2_acc);
            this.gbx_r_ch2.Controls.Add(this.tb_r_ch2_port);
            this.gbx_r_ch2.Controls.Add(this.tb_r_ch2_addr);
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_acc_t);
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_port_t);
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_addr_t);
            // Disabling the group box cascades to each child added above. A child's own Enabled
            // property stays true, but it reports Enabled as false through its parent, ignores
            // input and draws greyed. chb_r_ch2_en is not among these children, so this setting
            // does not reach it. Its CheckedChanged handler is wired further down.
            this.gbx_r_ch2.Enabled = false;
            // At y=237 with height 206 this box spans y=237 to 443 in its parent. gbx_r_ch1, at
            // y=30 with height 183, ends at 213, so this box starts 24 pixels below where the
            // first one ends.
            this.gbx_r_ch2.Location = new System.Drawing.Point(16, 237);
            this.gbx_r_ch2.Name = "gbx_r_ch2";
            this.gbx_r_ch2.Size = new System.Drawing.Size(720, 206);
            // TabStop=false only stops the box itself from taking focus. Its children keep their
            // own TabStop values and are reached in ascending TabIndex order among siblings.
            this.gbx_r_ch2.TabIndex = 10;
            this.gbx_r_ch2.TabStop = false;
            // 
            // chb_r_ch2_pstn_bckp
            // 
            this.chb_r_ch2_pstn_bckp.AutoSize = true;
            // Flat style draws the control without the 3D visual-style look. Every CheckBox,
            // RadioButton and Button configured in this method uses it, so a new one that omits it
            // will look different from its neighbours.
            this.chb_r_ch2_pstn_bckp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The right-hand input column at x=509 steps down in rows: address 13, port 34,
            // account 55, protocol 76, transport 98, password check 120, password text 139, then
            // backup checkboxes at 162 and 183. A 17-pixel checkbox at y=183 ends at 200, which
            // leaves 6 pixels inside the 206-pixel height of gbx_r_ch2.
            this.chb_r_ch2_pstn_bckp.Location = new System.Drawing.Point(509, 183);
            this.chb_r_ch2_pstn_bckp.Name = "chb_r_ch2_pstn_bckp";
            // With AutoSize on, the checkbox recomputes its size from Text and font when it is
            // laid out. The 127x17 here is only a starting value, and changing Text changes the
            // real width.
            this.chb_r_ch2_pstn_bckp.Size = new System.Drawing.Size(127, 17);
            // Focus order compares TabIndex only among controls with the same parent. Values need
            // not be contiguous, so gaps such as 17 to 20 are harmless as long as the relative
            // order is right.
            this.chb_r_ch2_pstn_bckp.TabIndex = 20;
            this.chb_r_ch2_pstn_bckp.Text = "Use as PSTN backup";
            this.chb_r_ch2_pstn_bckp.UseVisualStyleBackColor = true;
            // 
            // chb_r_ch2_ch1_bckp
            // 
            this.chb_r_ch2_ch1_bckp.AutoSize = true;
            this.chb_r_ch2_ch1_bckp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_ch2_ch1_bckp.Location = new System.Drawing.Point(509, 162);
            this.chb_r_ch2_ch1_bckp.Name = "chb_r_ch2_ch1_bckp";
            this.chb_r_ch2_ch1_bckp.Size = new System.Drawing.Size(157, 17);
            this.chb_r_ch2_ch1_bckp.TabIndex = 17;
            // Only the second receiver is configured with a backup-for-receiver checkbox. The
            // first receiver's controls include a PSTN-backup checkbox but no counterpart to this
            // one.
            this.chb_r_ch2_ch1_bckp.Text = "Use as backup for rec. No.1";
            this.chb_r_ch2_ch1_bckp.UseVisualStyleBackColor = true;
            // 
            // tb_r_ch2_pass
            // 
            this.tb_r_ch2_pass.Location = new System.Drawing.Point(509, 139);
            // The password box sits just under its "In use" checkbox, which starts at y=120, is 17
            // tall and so ends at 137. That leaves a 2-pixel gap before y=139. The 199-pixel width
            // matches the address box, so 509 + 199 = 708 puts both right edges on the same line.
            this.tb_r_ch2_pass.Name = "tb_r_ch2_pass";
            this.tb_r_ch2_pass.Size = new System.Drawing.Size(199, 20);
            this.tb_r_ch2_pass.TabIndex = 16;
            // 
            // chb_r_ch2_pass
            // 
            this.chb_r_ch2_pass.AutoSize = true;
            this.chb_r_ch2_pass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_ch2_pass.Location = new System.Drawing.Point(509, 120);
            this.chb_r_ch2_pass.Name = "chb_r_ch2_pass";
            this.chb_r_ch2_pass.Size = new System.Drawing.Size(52, 17);
            this.chb_r_ch2_pass.TabIndex = 15;
            this.chb_r_ch2_pass.Text = "In use";
            this.chb_r_ch2_pass.UseVisualStyleBackColor = true;
            // CheckedChanged fires for assignments to Checked made in code as well as for clicks.
            // Loading saved settings into this checkbox therefore also runs
            // chb_r_ch2_pass_CheckedChanged, and code that fills the form must allow for that side
            // effect.
            this.chb_r_ch2_pass.CheckedChanged += new System.EventHandler(this.chb_r_ch2_pass_CheckedChanged);
            // 
            // rb_r_ch2_udp
            // 
            this.rb_r_ch2_udp.AutoSize = true;
            this.rb_r_ch2_udp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_r_ch2_udp.Location = new System.Drawing.Point(560, 98);
            this.rb_r_ch2_udp.Name = "rb_r_ch2_udp";
            this.rb_r_ch2_udp.Size = new System.Drawing.Size(47, 17);
            this.rb_r_ch2_udp.TabIndex = 14;
            // Radio buttons that share a parent behave as one group. Checking one clears the
            // others in that same parent, and TabStop lets the group be reached with Tab while the
            // arrow keys move inside it.
            this.rb_r_ch2_udp.TabStop = true;
            this.rb_r_ch2_udp.Text = "UDP";
            this.rb_r_ch2_udp.UseVisualStyleBackColor = true;
            // Only the UDP button gets a handler. When TCP and UDP share a parent, checking TCP
            // clears UDP, so UDP's CheckedChanged fires on every switch in either direction. The
            // handler is called both when UDP becomes checked and when it becomes unchecked, so it
            // has to read rb_r_ch2_udp.Checked.
            this.rb_r_ch2_udp.CheckedChanged += new System.EventHandler(this.rb_r_ch2_udp_CheckedChanged);
            // 
            // rb_r_ch2_tcp
            // 
            this.rb_r_ch2_tcp.AutoSize = true;
            this.rb_r_ch2_tcp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_r_ch2_tcp.Location = new System.Drawing.Point(509, 98);
            this.rb_r_ch2_tcp.Name = "rb_r_ch2_tcp";
            this.rb_r_ch2_tcp.Size = new System.Drawing.Size(45, 17);
            this.rb_r_ch2_tcp.TabIndex = 13;
            this.rb_r_ch2_tcp.TabStop = true;
            this.rb_r_ch2_tcp.Text = "TCP";
            this.rb_r_ch2_tcp.UseVisualStyleBackColor = true;
            // 
            // lb_r_ch2_pass_t
            // 
            this.lb_r_ch2_pass_t.AutoSize = true;
            // Caption labels sit in the left column at x=16, 21 pixels apart (16, 37, 58, 79, 100,
            // 121). Each sits a few pixels lower than the input on its row (16 vs 13, 37 vs 34),
            // so the 13-pixel text lines up with the 20-pixel text boxes.
            this.lb_r_ch2_pass_t.Location = new System.Drawing.Point(16, 121);
            this.lb_r_ch2_pass_t.Name = "lb_r_ch2_pass_t";
            this.lb_r_ch2_pass_t.Size = new System.Drawing.Size(56, 13);
            // Labels cannot take focus, so their TabIndex would only matter for mnemonic keys.
            // None of the captions in this method contain an ampersand, so these values have no
            // effect on navigation.
            this.lb_r_ch2_pass_t.TabIndex = 12;
            this.lb_r_ch2_pass_t.Text = "Password:";
            // 
            // lb_r_ch2_trans_t
            // 
            this.lb_r_ch2_trans_t.AutoSize = true;
            this.lb_r_ch2_trans_t.Location = new System.Drawing.Point(16, 100);
            this.lb_r_ch2_trans_t.Name = "lb_r_ch2_trans_t";
            this.lb_r_ch2_trans_t.Size = new System.Drawing.Size(55, 13);
            this.lb_r_ch2_trans_t.TabIndex = 11;
            this.lb_r_ch2_trans_t.Text = "Transport:";
            // 
            // lb_r_ch2_prot_t
            // 
            this.lb_r_ch2_prot_t.AutoSize = true;
            this.lb_r_ch2_prot_t.Location = new System.Drawing.Point(16, 79);
            this.lb_r_ch2_prot_t.Name = "lb_r_ch2_prot_t";
            this.lb_r_ch2_prot_t.Size = new System.Drawing.Size(49, 13);
            this.lb_r_ch2_prot_t.TabIndex = 10;
            this.lb_r_ch2_prot_t.Text = "Protocol:";
            // 
            // cbx_r_ch2_prot
            // 
            this.cbx_r_ch2_prot.FormattingEnabled = true;
            this.cbx_r_ch2_prot.Location = new System.Drawing.Point(509, 76);
            this.cbx_r_ch2_prot.Name = "cbx_r_ch2_prot";
            this.cbx_r_ch2_prot.Size = new System.Drawing.Size(199, 21);
            this.cbx_r_ch2_prot.TabIndex = 9;
            // SelectedIndexChanged fires when code assigns SelectedIndex or SelectedItem as well
            // as on a user's choice. Filling or restoring the protocol selection from code will
            // run cbx_r_ch2_prot_SelectedIndexChanged.
            this.cbx_r_ch2_prot.SelectedIndexChanged += new System.EventHandler(this.cbx_r_ch2_prot_SelectedIndexChanged);
            // 
            // chb_r_ch2_use_sys_acc
            // 
            this.chb_r_ch2_use_sys_acc.AutoSize = true;
            this.chb_r_ch2_use_sys_acc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The "Use system account" checkbox sits beside the 50-pixel account box. 509 + 50 =
            // 559, leaving 6 pixels before x=565, on nearly the same row (57 vs 55).
            this.chb_r_ch2_use_sys_acc.Location = new System.Drawing.Point(565, 57);
            this.chb_r_ch2_use_sys_acc.Name = "chb_r_ch2_use_sys_acc";
            this.chb_r_ch2_use_sys_acc.Size = new System.Drawing.Size(119, 17);
            this.chb_r_ch2_use_sys_acc.TabIndex = 8;
            this.chb_r_ch2_use_sys_acc.Text = "Use system account";
            this.chb_r_ch2_use_sys_acc.UseVisualStyleBackColor = true;
            // Like the other CheckedChanged subscriptions, this handler also runs when Checked is
            // set in code, not only on clicks.
            this.chb_r_ch2_use_sys_acc.CheckedChanged += new System.EventHandler(this.chb_r_ch2_use_sys_acc_CheckedChanged);
            // 
            // tb_r_ch2_acc
            // 
            this.tb_r_ch2_acc.Location = new System.Drawing.Point(509, 55);
            this.tb_r_ch2_acc.Name = "tb_r_ch2_acc";
            // The account and port boxes are 50 pixels wide, against 199 for address and password.
            // The width is only visual and places no limit on how many characters can be typed.
            this.tb_r_ch2_acc.Size = new System.Drawing.Size(50, 20);
            this.tb_r_ch2_acc.TabIndex = 6;
            // 
            // tb_r_ch2_port
            // 
            this.tb_r_ch2_port.Location = new System.Drawing.Point(509, 34);
            this.tb_r_ch2_port.Name = "tb_r_ch2_port";
            this.tb_r_ch2_port.Size = new System.Drawing.Size(50, 20);
            this.tb_r_ch2_port.TabIndex = 5;
            // 
            // tb_r_ch2_addr
            // 
            this.tb_r_ch2_addr.Location = new System.Drawing.Point(509, 13);
            // The address box is the top row of the input column. Its TabIndex of 4 is the lowest
            // among the inputs, ahead of port 5 and account 6.
            this.tb_r_ch2_addr.Name = "tb_r_ch2_addr";
            this.tb_r_ch2_addr.Size = new System.Drawing.Size(199, 20);
            this.tb_r_ch2_addr.TabIndex = 4;
            // 
            // lb_r_ch2_acc_t
            // 
            this.lb_r_ch2_acc_t.AutoSize = true;
            this.lb_r_ch2_acc_t.Location = new System.Drawing.Point(16, 58);
            this.lb_r_ch2_acc_t.Name = "lb_r_ch2_acc_t";
            this.lb_r_ch2_acc_t.Size = new System.Drawing.Size(50, 13);
            this.lb_r_ch2_acc_t.TabIndex = 3;
            this.lb_r_ch2_acc_t.Text = "Account:";
            // 
            // lb_r_ch2_port_t
            // 
            this.lb_r_ch2_port_t.AutoSize = true;
            this.lb_r_ch2_port_t.Location = new System.Drawing.Point(16, 37);
            this.lb_r_ch2_port_t.Name = "lb_r_ch2_port_t";
            this.lb_r_ch2_port_t.Size = new System.Drawing.Size(29, 13);
            this.lb_r_ch2_port_t.TabIndex = 2;
            this.lb_r_ch2_port_t.Text = "Port:";
            // 
            // lb_r_ch2_addr_t
            // 
            this.lb_r_ch2_addr_t.AutoSize = true;
            this.lb_r_ch2_addr_t.Location = new System.Drawing.Point(16, 16);
            this.lb_r_ch2_addr_t.Name = "lb_r_ch2_addr_t";
            this.lb_r_ch2_addr_t.Size = new System.Drawing.Size(48, 13);
            this.lb_r_ch2_addr_t.TabIndex = 1;
            this.lb_r_ch2_addr_t.Text = "Address:";
            // 
            // chb_r_ch2_en
            // 
            this.chb_r_ch2_en.AutoSize = true;
            this.chb_r_ch2_en.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The receiver-2 enable checkbox is not added to gbx_r_ch2 in this method, so the
            // box's Enabled=false does not grey it out. Its Location is relative to whichever
            // parent holds it.
            this.chb_r_ch2_en.Location = new System.Drawing.Point(16, 223);
            this.chb_r_ch2_en.Name = "chb_r_ch2_en";
            this.chb_r_ch2_en.Size = new System.Drawing.Size(179, 17);
            this.chb_r_ch2_en.TabIndex = 9;
            this.chb_r_ch2_en.Text = "Enable reporting to receiver No.2";
            this.chb_r_ch2_en.UseVisualStyleBackColor = true;
            // chb_r_ch2_en_CheckedChanged is the only event hook for this checkbox. Because
            // CheckedChanged also fires on assignment from code, restoring the enabled state from
            // saved settings triggers it.
            this.chb_r_ch2_en.CheckedChanged += new System.EventHandler(this.chb_r_ch2_en_CheckedChanged);
            // 
            // gbx_r_ch1
            // 
            this.gbx_r_ch1.Controls.Add(this.chb_r_ch1_pstn_bckp);
            this.gbx_r_ch1.Controls.Add(this.tb_r_ch1_pass);
            this.gbx_r_ch1.Controls.Add(this.chb_r_ch1_pass);
            this.gbx_r_ch1.Controls.Add(this.rb_r_ch1_udp);
            this.gbx_r_ch1.Controls.Add(this.rb_r_ch1_tcp);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_pass_t);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_trans_t);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_prot_t);
            this.gbx_r_ch1.Controls.Add(this.cbx_r_ch1_prot);
            this.gbx_r_ch1.Controls.Add(this.chb_r_ch1_use_sys_acc);
            this.gbx_r_ch1.Controls.Add(this.tb_r_ch1_acc);
            this.gbx_r_ch1.Controls.Add(this.tb_r_ch1_port);
            this.gbx_r_ch1.Controls.Add(this.tb_r_ch1_addr);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_acc_t);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_port_t);
            this.gbx_r_ch1.Controls.Add(this.lb_r_ch1_addr_t);
            // The first receiver box also starts disabled. Every one of its sixteen children added
            // above is greyed out until code sets Enabled back to true.
            this.gbx_r_ch1.Enabled = false;
            this.gbx_r_ch1.Location = new System.Drawing.Point(16, 30);
            this.gbx_r_ch1.Name = "gbx_r_ch1";
            // At height 183 the box ends at y=213. Its lowest child, the PSTN-backup checkbox at
            // y=162 and 17 tall, ends at 179, leaving 4 pixels. The second receiver box, which
            // places a further checkbox row at 183, is 206 tall.
            this.gbx_r_ch1.Size = new System.Drawing.Size(720, 183);
            this.gbx_r_ch1.TabIndex = 8;
            this.gbx_r_ch1.TabStop = false;
            // 
            // chb_r_ch1_pstn_bckp
            // 
            this.chb_r_ch1_pstn_bckp.AutoSize = true;
            this.chb_r_ch1_pstn_bckp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Same row (y=162) as the receiver-2 backup-for-receiver checkbox. For receiver 1 this
            // PSTN checkbox is the last row instead.
            this.chb_r_ch1_pstn_bckp.Location = new System.Drawing.Point(509, 162);
            this.chb_r_ch1_pstn_bckp.Name = "chb_r_ch1_pstn_bckp";
            this.chb_r_ch1_pstn_bckp.Size = new System.Drawing.Size(127, 17);
            this.chb_r_ch1_pstn_bckp.TabIndex = 17;
            this.chb_r_ch1_pstn_bckp.Text = "Use as PSTN backup";
            this.chb_r_ch1_pstn_bckp.UseVisualStyleBackColor = true;
            // 
            // tb_r_ch1_pass
            // 
            this.tb_r_ch1_pass.Location = new System.Drawing.Point(509, 139);
            this.tb_r_ch1_pass.Name = "tb_r_ch1_pass";
            this.tb_r_ch1_pass.Size = new System.Drawing.Size(199, 20);
            this.tb_r_ch1_pass.TabIndex = 16;
            // 
            // chb_r_ch1_pass
            // 
            this.chb_r_ch1_pass.AutoSize = true;
            this.chb_r_ch1_pass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_ch1_pass.Location = new System.Drawing.Point(509, 120);
            this.chb_r_ch1_pass.Name = "chb_r_ch1_pass";
            this.chb_r_ch1_pass.Size = new System.Drawing.Size(52, 17);
            this.chb_r_ch1_pass.TabIndex = 15;
            this.chb_r_ch1_pass.Text = "In use";
            this.chb_r_ch1_pass.UseVisualStyleBackColor = true;
            // Wired like its receiver-2 twin. The handler runs for both user clicks and
            // programmatic changes to Checked.
            this.chb_r_ch1_pass.CheckedChanged += new System.EventHandler(this.chb_r_ch1_pass_CheckedChanged);
            // 
            // rb_r_ch1_udp
            // 
            this.rb_r_ch1_udp.AutoSize = true;
            this.rb_r_ch1_udp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_r_ch1_udp.Location = new System.Drawing.Point(560, 98);
            this.rb_r_ch1_udp.Name = "rb_r_ch1_udp";
            this.rb_r_ch1_udp.Size = new System.Drawing.Size(47, 17);
            this.rb_r_ch1_udp.TabIndex = 14;
            this.rb_r_ch1_udp.TabStop = true;
            this.rb_r_ch1_udp.Text = "UDP";
            this.rb_r_ch1_udp.UseVisualStyleBackColor = true;
            // Because rb_r_ch1_tcp and rb_r_ch1_udp are both children of gbx_r_ch1, checking TCP
            // unchecks UDP and raises this handler. It therefore fires on every transport switch,
            // not only when UDP is chosen.
            this.rb_r_ch1_udp.CheckedChanged += new System.EventHandler(this.rb_r_ch1_udp_CheckedChanged);
            // 
            // rb_r_ch1_tcp
            // 
            this.rb_r_ch1_tcp.AutoSize = true;
            this.rb_r_ch1_tcp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_r_ch1_tcp.Location = new System.Drawing.Point(509, 98);
            this.rb_r_ch1_tcp.Name = "rb_r_ch1_tcp";
            this.rb_r_ch1_tcp.Size = new System.Drawing.Size(45, 17);
            this.rb_r_ch1_tcp.TabIndex = 13;
            this.rb_r_ch1_tcp.TabStop = true;
            this.rb_r_ch1_tcp.Text = "TCP";
            this.rb_r_ch1_tcp.UseVisualStyleBackColor = true;
            // 
            // lb_r_ch1_pass_t
            // 
            this.lb_r_ch1_pass_t.AutoSize = true;
            this.lb_r_ch1_pass_t.Location = new System.Drawing.Point(16, 121);
            this.lb_r_ch1_pass_t.Name = "lb_r_ch1_pass_t";
            this.lb_r_ch1_pass_t.Size = new System.Drawing.Size(56, 13);
            this.lb_r_ch1_pass_t.TabIndex = 12;
            this.lb_r_ch1_pass_t.Text = "Password:";
            // 
            // lb_r_ch1_trans_t
            // 
            this.lb_r_ch1_trans_t.AutoSize = true;
            this.lb_r_ch1_trans_t.Location = new System.Drawing.Point(16, 100);
            this.lb_r_ch1_trans_t.Name = "lb_r_ch1_trans_t";
            this.lb_r_ch1_trans_t.Size = new System.Drawing.Size(55, 13);
            this.lb_r_ch1_trans_t.TabIndex = 11;
            this.lb_r_ch1_trans_t.Text = "Transport:";
            // 
            // lb_r_ch1_prot_t
            // 
            this.lb_r_ch1_prot_t.AutoSize = true;
            this.lb_r_ch1_prot_t.Location = new System.Drawing.Point(16, 79);
            this.lb_r_ch1_prot_t.Name = "lb_r_ch1_prot_t";
            this.lb_r_ch1_prot_t.Size = new System.Drawing.Size(49, 13);
            this.lb_r_ch1_prot_t.TabIndex = 10;
            this.lb_r_ch1_prot_t.Text = "Protocol:";
            // 
            // cbx_r_ch1_prot
            // 
            this.cbx_r_ch1_prot.FormattingEnabled = true;
            this.cbx_r_ch1_prot.Location = new System.Drawing.Point(509, 76);
            this.cbx_r_ch1_prot.Name = "cbx_r_ch1_prot";
            this.cbx_r_ch1_prot.Size = new System.Drawing.Size(199, 21);
            this.cbx_r_ch1_prot.TabIndex = 9;
            // The protocol combo for receiver 1 has no items added here and uses the default
            // editable style. SelectedIndex can be -1 after typed text, and the handler also fires
            // when code sets the index.
            this.cbx_r_ch1_prot.SelectedIndexChanged += new System.EventHandler(this.cbx_r_ch1_prot_SelectedIndexChanged);
            // 
            // chb_r_ch1_use_sys_acc
            // 
            this.chb_r_ch1_use_sys_acc.AutoSize = true;
            this.chb_r_ch1_use_sys_acc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_ch1_use_sys_acc.Location = new System.Drawing.Point(565, 57);
            this.chb_r_ch1_use_sys_acc.Name = "chb_r_ch1_use_sys_acc";
            this.chb_r_ch1_use_sys_acc.Size = new System.Drawing.Size(119, 17);
            this.chb_r_ch1_use_sys_acc.TabIndex = 8;
            this.chb_r_ch1_use_sys_acc.Text = "Use system account";
            this.chb_r_ch1_use_sys_acc.UseVisualStyleBackColor = true;
            // Runs on every change to the "Use system account" checkbox for receiver 1, including
            // changes made from code.
            this.chb_r_ch1_use_sys_acc.CheckedChanged += new System.EventHandler(this.chb_r_ch1_use_sys_acc_CheckedChanged);
            // 
            // tb_r_ch1_acc
            // 
            this.tb_r_ch1_acc.Location = new System.Drawing.Point(509, 55);
            this.tb_r_ch1_acc.Name = "tb_r_ch1_acc";
            this.tb_r_ch1_acc.Size = new System.Drawing.Size(50, 20);
            this.tb_r_ch1_acc.TabIndex = 6;
            // 
            // tb_r_ch1_port
            // 
            this.tb_r_ch1_port.Location = new System.Drawing.Point(509, 34);
            this.tb_r_ch1_port.Name = "tb_r_ch1_port";
            this.tb_r_ch1_port.Size = new System.Drawing.Size(50, 20);
            this.tb_r_ch1_port.TabIndex = 5;
            // 
            // tb_r_ch1_addr
            // 
            this.tb_r_ch1_addr.Location = new System.Drawing.Point(509, 13);
            this.tb_r_ch1_addr.Name = "tb_r_ch1_addr";
            this.tb_r_ch1_addr.Size = new System.Drawing.Size(199, 20);
            this.tb_r_ch1_addr.TabIndex = 4;
            // 
            // lb_r_ch1_acc_t
            // 
            this.lb_r_ch1_acc_t.AutoSize = true;
            this.lb_r_ch1_acc_t.Location = new System.Drawing.Point(16, 58);
            this.lb_r_ch1_acc_t.Name = "lb_r_ch1_acc_t";
            this.lb_r_ch1_acc_t.Size = new System.Drawing.Size(50, 13);
            this.lb_r_ch1_acc_t.TabIndex = 3;
            this.lb_r_ch1_acc_t.Text = "Account:";
            // 
            // lb_r_ch1_port_t
            // 
            this.lb_r_ch1_port_t.AutoSize = true;
            this.lb_r_ch1_port_t.Location = new System.Drawing.Point(16, 37);
            this.lb_r_ch1_port_t.Name = "lb_r_ch1_port_t";
            this.lb_r_ch1_port_t.Size = new System.Drawing.Size(29, 13);
            this.lb_r_ch1_port_t.TabIndex = 2;
            this.lb_r_ch1_port_t.Text = "Port:";
            // 
            // lb_r_ch1_addr_t
            // 
            this.lb_r_ch1_addr_t.AutoSize = true;
            this.lb_r_ch1_addr_t.Location = new System.Drawing.Point(16, 16);
            this.lb_r_ch1_addr_t.Name = "lb_r_ch1_addr_t";
            this.lb_r_ch1_addr_t.Size = new System.Drawing.Size(48, 13);
            this.lb_r_ch1_addr_t.TabIndex = 1;
            this.lb_r_ch1_addr_t.Text = "Address:";
            // 
            // chb_r_ch1_en
            // 
            this.chb_r_ch1_en.AutoSize = true;
            this.chb_r_ch1_en.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // chb_r_ch1_en is not a child of gbx_r_ch1, so it stays enabled while the box is
            // disabled. Its Location is measured in its own parent's coordinates.
            this.chb_r_ch1_en.Location = new System.Drawing.Point(16, 16);
            this.chb_r_ch1_en.Name = "chb_r_ch1_en";
            this.chb_r_ch1_en.Size = new System.Drawing.Size(179, 17);
            this.chb_r_ch1_en.TabIndex = 7;
            this.chb_r_ch1_en.Text = "Enable reporting to receiver No.1";
            this.chb_r_ch1_en.UseVisualStyleBackColor = true;
            // chb_r_ch1_en_CheckedChanged is attached once here. Setting Checked from code to the
            // value it already has raises no event, but any real change does.
            this.chb_r_ch1_en.CheckedChanged += new System.EventHandler(this.chb_r_ch1_en_CheckedChanged);
            // 
            // tp_as
            // 
            this.tp_as.Controls.Add(this.btn_as_register);
            this.tp_as.Controls.Add(this.gbx_as);
            // Every tab page in this method gets Location (4, 22) and Size 752x562. A TabControl
            // places and sizes its pages itself, so these values mirror its display area rather
            // than decide it.
            this.tp_as.Location = new System.Drawing.Point(4, 22);
            this.tp_as.Name = "tp_as";
            this.tp_as.Size = new System.Drawing.Size(752, 562);
            // TabIndex on a tab page does not decide where its tab appears in the strip; the order
            // of the TabControl's TabPages collection does. Values such as 3, 5, 6, 7, 9 and 10
            // here say nothing about tab order.
            this.tp_as.TabIndex = 3;
            this.tp_as.Text = "www.cloud-service.example";
            this.tp_as.UseVisualStyleBackColor = true;
            // 
            // btn_as_register
            // 
            this.btn_as_register.BackColor = System.Drawing.Color.White;
            this.btn_as_register.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The full-width button at y=534 is 23 tall and ends at 557, inside the 562-pixel
            // page. gbx_as above it ends at 16 + 512 = 528, leaving a 6-pixel gap.
            this.btn_as_register.Location = new System.Drawing.Point(16, 534);
            this.btn_as_register.Name = "btn_as_register";
            this.btn_as_register.Size = new System.Drawing.Size(720, 23);
            this.btn_as_register.TabIndex = 4;
            this.btn_as_register.Text = "Register on server";
            this.btn_as_register.UseVisualStyleBackColor = false;
            // Clicking the register button calls btn_as_register_Click. This method attaches no
            // other behaviour to the button.
            this.btn_as_register.Click += new System.EventHandler(this.btn_as_register_Click);
            // 
            // gbx_as
            // 
            this.gbx_as.Controls.Add(this.lb_usr_reg_allowed);
            this.gbx_as.Controls.Add(this.btn_allow_usr_reg);
            this.gbx_as.Controls.Add(this.pnl_tcp_serv);
            this.gbx_as.Controls.Add(this.lb_tcp_control_en_t);
            this.gbx_as.Controls.Add(this.chb_tcp_control_en);
            this.gbx_as.Controls.Add(this.lb_as_ping_t);
            this.gbx_as.Controls.Add(this.lb_as_save_sn_t);
            this.gbx_as.Controls.Add(this.lb_as_save_un_t);
            this.gbx_as.Controls.Add(this.lb_as_save_log_t);
            this.gbx_as.Controls.Add(this.lb_as_log_t);
            this.gbx_as.Controls.Add(this.lb_as_ee_t);
            this.gbx_as.Controls.Add(this.lb_as_mo_t);
            this.gbx_as.Controls.Add(this.chb_as_save_sn);
            this.gbx_as.Controls.Add(this.chb_as_save_un);
            this.gbx_as.Controls.Add(this.chb_as_save_log);
            this.gbx_as.Controls.Add(this.cbx_as_log);
            this.gbx_as.Controls.Add(this.chb_as_ee);
            this.gbx_as.Controls.Add(this.cbx_as_mo);
            this.gbx_as.Controls.Add(this.cbx_as_tech);
            this.gbx_as.Controls.Add(this.cbx_as_ping);
            this.gbx_as.Controls.Add(this.cbx_as_PT);
            this.gbx_as.Controls.Add(this.tb_as_bi);
            this.gbx_as.Controls.Add(this.lb_as_tech_t);
            this.gbx_as.Controls.Add(this.lb_as_PT);
            this.gbx_as.Controls.Add(this.lb_as_bi_t);
            // 16 + 720 = 736, which leaves a 16-pixel margin on both sides of the 752-pixel tab
            // page. The same x=16 and 720 width are used for both receiver boxes.
            this.gbx_as.Location = new System.Drawing.Point(16, 16);
            this.gbx_as.Name = "gbx_as";
            this.gbx_as.Size = new System.Drawing.Size(720, 512);
            this.gbx_as.TabIndex = 3;
            this.gbx_as.TabStop = false;
            // 
            // lb_usr_reg_allowed
            // 
            this.lb_usr_reg_allowed.Location = new System.Drawing.Point(281, 213);
            this.lb_usr_reg_allowed.Name = "lb_usr_reg_allowed";
            this.lb_usr_reg_allowed.Size = new System.Drawing.Size(241, 13);
            this.lb_usr_reg_allowed.TabIndex = 33;
            this.lb_usr_reg_allowed.Text = "-";
            this.lb_usr_reg_allowed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // Starts hidden, as do btn_allow_usr_reg and pnl_tcp_serv. Nothing in this method
            // makes any of the three visible.
            this.lb_usr_reg_allowed.Visible = false;
            // 
            // btn_allow_usr_reg
            // 
            this.btn_allow_usr_reg.BackColor = System.Drawing.Color.White;
            this.btn_allow_usr_reg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_allow_usr_reg.Location = new System.Drawing.Point(281, 229);
            this.btn_allow_usr_reg.Name = "btn_allow_usr_reg";
            this.btn_allow_usr_reg.Size = new System.Drawing.Size(241, 23);
            this.btn_allow_usr_reg.TabIndex = 26;
            this.btn_allow_usr_reg.Text = "Allow user registration";
            this.btn_allow_usr_reg.UseVisualStyleBackColor = false;
            this.btn_allow_usr_reg.Visible = false;
            // btn_allow_usr_reg_Click is wired even though the button starts hidden. A hidden
            // button cannot be clicked, so the handler runs only after something sets Visible to
            // true.
            this.btn_allow_usr_reg.Click += new System.EventHandler(this.btn_allow_usr_reg_Click);
            // 
            // pnl_tcp_serv
            // 
            this.pnl_tcp_serv.AutoScroll = true;
            this.pnl_tcp_serv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_tcp_serv.Location = new System.Drawing.Point(31, 257);
            this.pnl_tcp_serv.Name = "pnl_tcp_serv";
            this.pnl_tcp_serv.Size = new System.Drawing.Size(677, 249);
            this.pnl_tcp_serv.TabIndex = 7;
            // The TCP server panel starts hidden and empty, since this method adds no children to
            // it.
            this.pnl_tcp_serv.Visible = false;
            // 
            // lb_tcp_control_en_t
            // 
            this.lb_tcp_control_en_t.AutoSize = true;
            this.lb_tcp_control_en_t.Location = new System.Drawing.Point(16, 234);
            this.lb_tcp_control_en_t.Name = "lb_tcp_control_en_t";
            this.lb_tcp_control_en_t.Size = new System.Drawing.Size(99, 13);
            this.lb_tcp_control_en_t.TabIndex = 28;
            this.lb_tcp_control_en_t.Text = "Enable TCP control";
            // 
            // chb_tcp_control_en
            // 
            this.chb_tcp_control_en.AutoSize = true;
            this.chb_tcp_control_en.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The checkbox has no Text, so AutoSize shrinks it to the bare box (12x11). Its
            // caption comes from the separate label at y=234 on the left. 696 + 12 = 708 aligns
            // its right edge with the combo boxes above.
            this.chb_tcp_control_en.Location = new System.Drawing.Point(696, 235);
            this.chb_tcp_control_en.Name = "chb_tcp_control_en";
            this.chb_tcp_control_en.Size = new System.Drawing.Size(12, 11);
            this.chb_tcp_control_en.TabIndex = 6;
            this.chb_tcp_control_en.UseVisualStyleBackColor = true;
            // chb_tcp_control_en_CheckedChanged runs on any change to this checkbox, whether from
            // a click or from code restoring a saved value.
            this.chb_tcp_control_en.CheckedChanged += new System.EventHandler(this.chb_tcp_control_en_CheckedChanged);
            // 
            // lb_as_ping_t
            // 
            this.lb_as_ping_t.AutoSize = true;
            // Labels in gbx_as run down the left column at y=16, 37, 59, 81, 103, 125, 147, 169,
            // 191, 213 and 234, roughly 22 pixels apart. Each pairs with an input on the right at
            // about the same y.
            this.lb_as_ping_t.Location = new System.Drawing.Point(16, 59);
            this.lb_as_ping_t.Name = "lb_as_ping_t";
            this.lb_as_ping_t.Size = new System.Drawing.Size(36, 13);
            this.lb_as_ping_t.TabIndex = 27;
            this.lb_as_ping_t.Text = "PING:";
            // 
            // lb_as_save_sn_t
            // 
            this.lb_as_save_sn_t.AutoSize = true;
            this.lb_as_save_sn_t.Location = new System.Drawing.Point(16, 213);
            this.lb_as_save_sn_t.Name = "lb_as_save_sn_t";
            this.lb_as_save_sn_t.Size = new System.Drawing.Size(153, 13);
            this.lb_as_save_sn_t.TabIndex = 26;
            this.lb_as_save_sn_t.Text = "Save on server: System names";
            // 
            // lb_as_save_un_t
            // 
            this.lb_as_save_un_t.AutoSize = true;
            this.lb_as_save_un_t.Location = new System.Drawing.Point(16, 191);
            this.lb_as_save_un_t.Name = "lb_as_save_un_t";
            this.lb_as_save_un_t.Size = new System.Drawing.Size(141, 13);
            this.lb_as_save_un_t.TabIndex = 25;
            this.lb_as_save_un_t.Text = "Save on server: User names";
            // 
            // lb_as_save_log_t
            // 
            this.lb_as_save_log_t.AutoSize = true;
            this.lb_as_save_log_t.Location = new System.Drawing.Point(16, 169);
            this.lb_as_save_log_t.Name = "lb_as_save_log_t";
            this.lb_as_save_log_t.Size = new System.Drawing.Size(130, 13);
            this.lb_as_save_log_t.TabIndex = 24;
            this.lb_as_save_log_t.Text = "Save on server: Event log";
            // 
            // lb_as_log_t
            // 
            this.lb_as_log_t.AutoSize = true;
            this.lb_as_log_t.Location = new System.Drawing.Point(16, 147);
            this.lb_as_log_t.Name = "lb_as_log_t";
            this.lb_as_log_t.Size = new System.Drawing.Size(82, 13);
            this.lb_as_log_t.TabIndex = 23;
            this.lb_as_log_t.Text = "Send event log:";
            // 
            // lb_as_ee_t
            // 
            this.lb_as_ee_t.AutoSize = true;
            this.lb_as_ee_t.Location = new System.Drawing.Point(16, 125);
            this.lb_as_ee_t.Name = "lb_as_ee_t";
            this.lb_as_ee_t.Size = new System.Drawing.Size(94, 13);
            this.lb_as_ee_t.TabIndex = 22;
            this.lb_as_ee_t.Text = "Send every event:";
            // 
            // lb_as_mo_t
            // 
            this.lb_as_mo_t.AutoSize = true;
            this.lb_as_mo_t.Location = new System.Drawing.Point(16, 103);
            this.lb_as_mo_t.Name = "lb_as_mo_t";
            this.lb_as_mo_t.Size = new System.Drawing.Size(89, 13);
            this.lb_as_mo_t.TabIndex = 21;
            this.lb_as_mo_t.Text = "Motion detection:";
            // 
            // chb_as_save_sn
            // 
            this.chb_as_save_sn.AutoSize = true;
            this.chb_as_save_sn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The three save-on-server checkboxes (event log, user names, system names) get no
            // handler here. Their state only matters when other code reads Checked. Like
            // chb_tcp_control_en they are caption-less 12x11 boxes at x=696.
            this.chb_as_save_sn.Location = new System.Drawing.Point(696, 214);
            this.chb_as_save_sn.Name = "chb_as_save_sn";
            this.chb_as_save_sn.Size = new System.Drawing.Size(12, 11);
            this.chb_as_save_sn.TabIndex = 20;
            this.chb_as_save_sn.UseVisualStyleBackColor = true;
            // 
            // chb_as_save_un
            // 
            this.chb_as_save_un.AutoSize = true;
            this.chb_as_save_un.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_as_save_un.Location = new System.Drawing.Point(696, 192);
            this.chb_as_save_un.Name = "chb_as_save_un";
            this.chb_as_save_un.Size = new System.Drawing.Size(12, 11);
            this.chb_as_save_un.TabIndex = 19;
            this.chb_as_save_un.UseVisualStyleBackColor = true;
            // 
            // chb_as_save_log
            // 
            this.chb_as_save_log.AutoSize = true;
            this.chb_as_save_log.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_as_save_log.Location = new System.Drawing.Point(696, 170);
            this.chb_as_save_log.Name = "chb_as_save_log";
            this.chb_as_save_log.Size = new System.Drawing.Size(12, 11);
            this.chb_as_save_log.TabIndex = 18;
            this.chb_as_save_log.UseVisualStyleBackColor = true;
            // 
            // cbx_as_log
            // 
            this.cbx_as_log.FormattingEnabled = true;
            // Five choices in a fixed order, the same text as cbx_as_mo and cbx_as_tech: 0 OFF, 1
            // ten minutes, 2 hour, 3 day, 4 week. Code that maps SelectedIndex to a stored value
            // depends on this order. Inserting an entry shifts every later index, for example
            // moving "Every day" from 3 to 4.
            this.cbx_as_log.Items.AddRange(new object[] {
            "OFF",
            "Every 10min",
            "Every hour",
            "Every day",
            "Every week"});
            this.cbx_as_log.Location = new System.Drawing.Point(608, 144);
            this.cbx_as_log.Name = "cbx_as_log";
            this.cbx_as_log.Size = new System.Drawing.Size(100, 21);
            this.cbx_as_log.TabIndex = 17;
            // 
            // chb_as_ee
            // 
            this.chb_as_ee.AutoSize = true;
            this.chb_as_ee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_as_ee.Location = new System.Drawing.Point(696, 126);
            this.chb_as_ee.Name = "chb_as_ee";
            this.chb_as_ee.Size = new System.Drawing.Size(12, 11);
            this.chb_as_ee.TabIndex = 16;
            this.chb_as_ee.UseVisualStyleBackColor = true;
            // chb_as_ee is the only one of the four gbx_as checkboxes in the right column with a
            // handler attached here. Its CheckedChanged runs whenever the "Send every event" state
            // changes.
            this.chb_as_ee.CheckedChanged += new System.EventHandler(this.chb_as_ee_CheckedChanged);
            //
            // cbx_as_mo
            // 
            this.cbx_as_mo.FormattingEnabled = true;
            // Although the text matches cbx_as_log, each combo box gets its own new array. Editing
            // one list leaves the other two unchanged, and keeping them in step is a manual job.
            this.cbx_as_mo.Items.AddRange(new object[] {
            "OFF",
            "Every 10min",
            "Every hour",
            "Every day",
            "Every week"});
            this.cbx_as_mo.Location = new System.Drawing.Point(608, 100);
            this.cbx_as_mo.Name = "cbx_as_mo";
            this.cbx_as_mo.Size = new System.Drawing.Size(100, 21);
            this.cbx_as_mo.TabIndex = 13;
            // 
            // cbx_as_tech
            // 
            this.cbx_as_tech.FormattingEnabled = true;
            this.cbx_as_tech.Items.AddRange(new object[] {
            "OFF",
            "Every 10min",
            "Every hour",
            "Every day",
            "Every week"});
            this.cbx_as_tech.Location = new System.Drawing.Point(608, 78);
            this.cbx_as_tech.Name = "cbx_as_tech";
            this.cbx_as_tech.Size = new System.Drawing.Size(100, 21);
            this.cbx_as_tech.TabIndex = 12;
            // 
            // cbx_as_ping
            // 
            this.cbx_as_ping.FormattingEnabled = true;
            // Seven choices with "Default" at index 0, followed by 1, 2, 3, 5, 10 and 15 minutes
            // at indices 1 to 6. For example, SelectedIndex 4 is "Every 5min".
            this.cbx_as_ping.Items.AddRange(new object[] {
            "Default",
            "Every minute",
            "Every 2 min",
            "Every 3min",
            "Every 5min",
            "Every 10min",
            "Every 15min"});
            this.cbx_as_ping.Location = new System.Drawing.Point(608, 56);
            this.cbx_as_ping.Name = "cbx_as_ping";
            this.cbx_as_ping.Size = new System.Drawing.Size(100, 21);
            this.cbx_as_ping.TabIndex = 11;
            // 
            // cbx_as_PT
            // 
            this.cbx_as_PT.FormattingEnabled = true;
            // Seven periodic-test choices with "Not used" at index 0. Indices 1 to 6 give 10 and
            // 30 minutes, then 1, 6, 24 and 48 hours, so "Every 24h" is index 5.
            this.cbx_as_PT.Items.AddRange(new object[] {
            "Not used",
            "Every 10min",
            "Every 30min",
            "Every 1h",
            "Every 6h",
            "Every 24h",
            "Every 48h"});
            this.cbx_as_PT.Location = new System.Drawing.Point(608, 34);
            this.cbx_as_PT.Name = "cbx_as_PT";
            this.cbx_as_PT.Size = new System.Drawing.Size(100, 21);
            this.cbx_as_PT.TabIndex = 10;
            // 
            // tb_as_bi
            // 
            this.tb_as_bi.Location = new System.Drawing.Point(608, 13);
            this.tb_as_bi.Name = "tb_as_bi";
            // ReadOnly lets the user select and copy the value but not edit it. Code can still
            // assign Text.
            this.tb_as_bi.ReadOnly = true;
            this.tb_as_bi.Size = new System.Drawing.Size(100, 20);
            this.tb_as_bi.TabIndex = 4;
            // 
            // lb_as_tech_t
            // 
            this.lb_as_tech_t.AutoSize = true;
            this.lb_as_tech_t.Location = new System.Drawing.Point(16, 81);
            this.lb_as_tech_t.Name = "lb_as_tech_t";
            this.lb_as_tech_t.Size = new System.Drawing.Size(135, 13);
            this.lb_as_tech_t.TabIndex = 3;
            this.lb_as_tech_t.Text = "Send technical information:";
            // 
            // lb_as_PT
            // 
            this.lb_as_PT.AutoSize = true;
            this.lb_as_PT.Location = new System.Drawing.Point(16, 37);
            this.lb_as_PT.Name = "lb_as_PT";
            this.lb_as_PT.Size = new System.Drawing.Size(68, 13);
            this.lb_as_PT.TabIndex = 2;
            this.lb_as_PT.Text = "Periodic test:";
            // 
            // lb_as_bi_t
            // 
            this.lb_as_bi_t.AutoSize = true;
            this.lb_as_bi_t.Location = new System.Drawing.Point(16, 16);
            this.lb_as_bi_t.Name = "lb_as_bi_t";
            this.lb_as_bi_t.Size = new System.Drawing.Size(20, 13);
            this.lb_as_bi_t.TabIndex = 1;
            this.lb_as_bi_t.Text = "BI:";
            //
            // tp_remote
            // 
            this.tp_remote.Controls.Add(this.gb_rs);
            this.tp_remote.Controls.Add(this.chb_rs_en);
            this.tp_remote.Location = new System.Drawing.Point(4, 22);
            this.tp_remote.Name = "tp_remote";
            // Padding affects docked and anchored layout within the page. The children here are
            // placed by absolute Location, so the 3-pixel padding does not move them.
            this.tp_remote.Padding = new System.Windows.Forms.Padding(3);
            this.tp_remote.Size = new System.Drawing.Size(752, 562);
            this.tp_remote.TabIndex = 10;
            this.tp_remote.Text = "Remote server";
            this.tp_remote.UseVisualStyleBackColor = true;
            // 
            // gb_rs
            // 
            this.gb_rs.Controls.Add(this.dt_rs_ping);
            this.gb_rs.Controls.Add(this.label3);
            this.gb_rs.Controls.Add(this.tb_rs_port);
            this.gb_rs.Controls.Add(this.label2);
            this.gb_rs.Controls.Add(this.chb_rs_stay);
            this.gb_rs.Controls.Add(this.chb_rs_ev);
            this.gb_rs.Controls.Add(this.tb_rs_pass);
            this.gb_rs.Controls.Add(this.chb_rs_enc);
            this.gb_rs.Controls.Add(this.label1);
            this.gb_rs.Controls.Add(this.tb_rs_acc);
            this.gb_rs.Controls.Add(this.tb_rs_addr);
            this.gb_rs.Controls.Add(this.label5);
            this.gb_rs.Controls.Add(this.label7);
            // The remote-server group starts disabled, so all thirteen of its children are greyed
            // out until Enabled is set back to true.
            this.gb_rs.Enabled = false;
            this.gb_rs.Location = new System.Drawing.Point(16, 30);
            this.gb_rs.Name = "gb_rs";
            this.gb_rs.Size = new System.Drawing.Size(720, 199);
            this.gb_rs.TabIndex = 10;
            this.gb_rs.TabStop = false;
            // 
            // dt_rs_ping
            // 
            this.dt_rs_ping.CustomFormat = "mm:ss";
            // With Format set to Custom and CustomFormat "mm:ss", the picker shows only the minute
            // and second fields of Value. ShowUpDown replaces the calendar drop-down with spin
            // arrows, and the date part of Value is never displayed.
            this.dt_rs_ping.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_rs_ping.Location = new System.Drawing.Point(509, 76);
            this.dt_rs_ping.Name = "dt_rs_ping";
            this.dt_rs_ping.ShowUpDown = true;
            this.dt_rs_ping.Size = new System.Drawing.Size(52, 20);
            this.dt_rs_ping.TabIndex = 22;
            // Only the minute and second of this initial Value are visible, and both are zero, so
            // the picker starts at 00:00.
            this.dt_rs_ping.Value = new System.DateTime(2021, 2, 4, 0, 0, 0, 0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Server PING period (hh:mm):";
            // 
            // tb_rs_port
            // 
            this.tb_rs_port.Location = new System.Drawing.Point(509, 34);
            this.tb_rs_port.Name = "tb_rs_port";
            this.tb_rs_port.Size = new System.Drawing.Size(50, 20);
            this.tb_rs_port.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Port:";
            // 
            // chb_rs_stay
            // 
            this.chb_rs_stay.AutoSize = true;
            this.chb_rs_stay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // chb_rs_stay and chb_rs_ev below get no handlers here. Their state only matters when
            // other code reads Checked.
            this.chb_rs_stay.Location = new System.Drawing.Point(509, 121);
            this.chb_rs_stay.Name = "chb_rs_stay";
            this.chb_rs_stay.Size = new System.Drawing.Size(179, 17);
            this.chb_rs_stay.TabIndex = 18;
            this.chb_rs_stay.Text = "Persistent connection with server";
            this.chb_rs_stay.UseVisualStyleBackColor = true;
            // 
            // chb_rs_ev
            // 
            this.chb_rs_ev.AutoSize = true;
            this.chb_rs_ev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_rs_ev.Location = new System.Drawing.Point(509, 100);
            this.chb_rs_ev.Name = "chb_rs_ev";
            this.chb_rs_ev.Size = new System.Drawing.Size(90, 17);
            this.chb_rs_ev.TabIndex = 17;
            this.chb_rs_ev.Text = "Report events";
            this.chb_rs_ev.UseVisualStyleBackColor = true;
            // 
            // tb_rs_pass
            // 
            this.tb_rs_pass.Enabled = false;
            this.tb_rs_pass.Location = new System.Drawing.Point(509, 163);
            this.tb_rs_pass.Name = "tb_rs_pass";
            this.tb_rs_pass.Size = new System.Drawing.Size(199, 20);
            this.tb_rs_pass.TabIndex = 16;
            // 
            // chb_rs_enc
            // 
            this.chb_rs_enc.AutoSize = true;
            this.chb_rs_enc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_rs_enc.Location = new System.Drawing.Point(509, 144);
            this.chb_rs_enc.Name = "chb_rs_enc";
            this.chb_rs_enc.Size = new System.Drawing.Size(52, 17);
            this.chb_rs_enc.TabIndex = 15;
            this.chb_rs_enc.Text = "In use";
            this.chb_rs_enc.UseVisualStyleBackColor = true;
            // chb_rs_enc_CheckedChanged is the only hook on the "In use" checkbox next to the
            // disabled password box. It fires for changes made in code as well as for clicks.
            this.chb_rs_enc.CheckedChanged += new System.EventHandler(this.chb_rs_enc_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 145);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Password:";
            // 
            // tb_rs_acc
            // 
            this.tb_rs_acc.Location = new System.Drawing.Point(509, 55);
            this.tb_rs_acc.Name = "tb_rs_acc";
            this.tb_rs_acc.Size = new System.Drawing.Size(50, 20);
            this.tb_rs_acc.TabIndex = 6;
            // 
            // tb_rs_addr
            // 
            this.tb_rs_addr.Location = new System.Drawing.Point(509, 13);
            this.tb_rs_addr.Name = "tb_rs_addr";
            this.tb_rs_addr.Size = new System.Drawing.Size(199, 20);
            this.tb_rs_addr.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Account prefix:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Address:";
            // 
            // chb_rs_en
            // 
            this.chb_rs_en.AutoSize = true;
            this.chb_rs_en.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_rs_en.Location = new System.Drawing.Point(16, 16);
            this.chb_rs_en.Name = "chb_rs_en";
            this.chb_rs_en.Size = new System.Drawing.Size(56, 17);
            this.chb_rs_en.TabIndex = 9;
            this.chb_rs_en.Text = "Enable";
            this.chb_rs_en.UseVisualStyleBackColor = true;
            // Because chb_rs_en is a sibling of gb_rs rather than a child, it stays clickable
            // while the group is disabled. Its CheckedChanged handler fires on every change,
            // including restores from code.
            this.chb_rs_en.CheckedChanged += new System.EventHandler(this.chb_rs_en_CheckedChanged);
            // 
            // tp_io
            // 
            this.tp_io.Controls.Add(this.lb_lanlenix_io);
            this.tp_io.Location = new System.Drawing.Point(4, 22);
            this.tp_io.Name = "tp_io";
            this.tp_io.Padding = new System.Windows.Forms.Padding(3);
            this.tp_io.Size = new System.Drawing.Size(752, 562);
            this.tp_io.TabIndex = 9;
            this.tp_io.Text = "Inputs/Outputs";
            this.tp_io.UseVisualStyleBackColor = true;
            // 
            // lb_lanlenix_io
            // 
            this.lb_lanlenix_io.AutoSize = true;
            // The caption is built from two literals joined with +, which together form one
            // constant string. AutoSize sets the label's width from that full text.
            this.lb_lanlenix_io.Location = new System.Drawing.Point(12, 21);
            this.lb_lanlenix_io.Name = "lb_lanlenix_io";
            this.lb_lanlenix_io.Size = new System.Drawing.Size(434, 13);
            this.lb_lanlenix_io.TabIndex = 21;
            this.lb_lanlenix_io.Text = "For Lanlenix security system module inputs and output are used as system zones and" +
    " PGM";
            this.lb_lanlenix_io.Visible = false;

            // 
            // tp_names
            // 
            this.tp_names.Controls.Add(this.lb_codepage);
            this.tp_names.Controls.Add(this.label36);
            this.tp_names.Controls.Add(this.btn_dafault_names);
            this.tp_names.Controls.Add(this.pnl_o_n);
            this.tp_names.Controls.Add(this.lb_pgms);
            this.tp_names.Controls.Add(this.lb_users);
            this.tp_names.Controls.Add(this.pnl_u_n);
            this.tp_names.Controls.Add(this.lb_timers);
            this.tp_names.Controls.Add(this.lb_modules);
            this.tp_names.Controls.Add(this.lb_partitions);
            this.tp_names.Controls.Add(this.lb_zones);
            this.tp_names.Controls.Add(this.pnl_t_n);
            this.tp_names.Controls.Add(this.pnl_m_n);
            this.tp_names.Controls.Add(this.pnl_p_n);
            this.tp_names.Controls.Add(this.pnl_z_n);
            this.tp_names.Location = new System.Drawing.Point(4, 22);
            this.tp_names.Name = "tp_names";
            this.tp_names.Padding = new System.Windows.Forms.Padding(3);
            this.tp_names.Size = new System.Drawing.Size(752, 562);
            this.tp_names.TabIndex = 5;
            this.tp_names.Text = "Names";
            this.tp_names.UseVisualStyleBackColor = true;
            // 
            // lb_codepage
            // 
            this.lb_codepage.AutoSize = true;
            // The value label shows "-" until code assigns Text. AutoSize widens it to fit
            // whatever codepage text is put there.
            this.lb_codepage.Location = new System.Drawing.Point(75, 541);
            this.lb_codepage.Name = "lb_codepage";
            this.lb_codepage.Size = new System.Drawing.Size(10, 13);
            this.lb_codepage.TabIndex = 23;
            this.lb_codepage.Text = "-";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(19, 541);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(59, 13);
            this.label36.TabIndex = 22;
            this.label36.Text = "Codepage:";
            // 
            // btn_dafault_names
            // 
            this.btn_dafault_names.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // At x=546 and width 200 the button ends at 746, the same right edge as the right-hand
            // panels (516 + 230).
            this.btn_dafault_names.Location = new System.Drawing.Point(546, 536);
            this.btn_dafault_names.Name = "btn_dafault_names";
            this.btn_dafault_names.Size = new System.Drawing.Size(200, 23);
            this.btn_dafault_names.TabIndex = 20;
            this.btn_dafault_names.Text = "Set default names";
            this.btn_dafault_names.UseVisualStyleBackColor = true;
            // Clicking "Set default names" calls btn_dafault_names_Click. That is all the wiring
            // this method adds to the button.
            this.btn_dafault_names.Click += new System.EventHandler(this.btn_dafault_names_Click);
            // 
            // pnl_o_n
            // 
            this.pnl_o_n.AutoScroll = true;
            // The six name panels form a 3x2 grid of 230x245 cells. Columns start at x=22, 270 and
            // 516, so the gaps are 270 - 252 = 18 and 516 - 500 = 16. Rows start at y=20 and 285,
            // so the first row ends at 265 and the second at 530. AutoScroll makes each panel
            // scroll when its children overflow.
            this.pnl_o_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_o_n.Location = new System.Drawing.Point(270, 285);
            this.pnl_o_n.Name = "pnl_o_n";
            this.pnl_o_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_o_n.TabIndex = 11;
            // 
            // lb_pgms
            // 
            this.lb_pgms.AutoSize = true;
            this.lb_pgms.Location = new System.Drawing.Point(267, 269);
            this.lb_pgms.Name = "lb_pgms";
            this.lb_pgms.Size = new System.Drawing.Size(31, 13);
            this.lb_pgms.TabIndex = 17;
            this.lb_pgms.Text = "PGM";
            // 
            // lb_users
            // 
            this.lb_users.AutoSize = true;
            this.lb_users.Location = new System.Drawing.Point(267, 4);
            this.lb_users.Name = "lb_users";
            this.lb_users.Size = new System.Drawing.Size(34, 13);
            this.lb_users.TabIndex = 19;
            this.lb_users.Text = "Users";
            // 
            // pnl_u_n
            // 
            this.pnl_u_n.AutoScroll = true;
            this.pnl_u_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_u_n.Location = new System.Drawing.Point(270, 20);
            this.pnl_u_n.Name = "pnl_u_n";
            this.pnl_u_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_u_n.TabIndex = 14;
            // 
            // lb_timers
            // 
            this.lb_timers.AutoSize = true;
            this.lb_timers.Location = new System.Drawing.Point(513, 268);
            this.lb_timers.Name = "lb_timers";
            this.lb_timers.Size = new System.Drawing.Size(38, 13);
            this.lb_timers.TabIndex = 21;
            this.lb_timers.Text = "Timers";
            // 
            // lb_modules
            // 
            this.lb_modules.AutoSize = true;
            this.lb_modules.Location = new System.Drawing.Point(19, 268);
            this.lb_modules.Name = "lb_modules";
            this.lb_modules.Size = new System.Drawing.Size(47, 13);
            this.lb_modules.TabIndex = 20;
            this.lb_modules.Text = "Modules";
            // 
            // lb_partitions
            // 
            this.lb_partitions.AutoSize = true;
            this.lb_partitions.Location = new System.Drawing.Point(513, 4);
            this.lb_partitions.Name = "lb_partitions";
            this.lb_partitions.Size = new System.Drawing.Size(50, 13);
            this.lb_partitions.TabIndex = 18;
            this.lb_partitions.Text = "Partitions";
            // 
            // lb_zones
            // 
            this.lb_zones.AutoSize = true;
            this.lb_zones.Location = new System.Drawing.Point(19, 4);
            this.lb_zones.Name = "lb_zones";
            this.lb_zones.Size = new System.Drawing.Size(37, 13);
            this.lb_zones.TabIndex = 16;
            this.lb_zones.Text = "Zones";
            // 
            // pnl_t_n
            // 
            this.pnl_t_n.AutoScroll = true;
            this.pnl_t_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_t_n.Location = new System.Drawing.Point(516, 285);
            this.pnl_t_n.Name = "pnl_t_n";
            this.pnl_t_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_t_n.TabIndex = 15;
            // 
            // pnl_m_n
            // 
            this.pnl_m_n.AutoScroll = true;
            this.pnl_m_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_m_n.Location = new System.Drawing.Point(22, 285);
            this.pnl_m_n.Name = "pnl_m_n";
            this.pnl_m_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_m_n.TabIndex = 12;
            // 
            // pnl_p_n
            // 
            this.pnl_p_n.AutoScroll = true;
            this.pnl_p_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_p_n.Location = new System.Drawing.Point(516, 20);
            this.pnl_p_n.Name = "pnl_p_n";
            this.pnl_p_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_p_n.TabIndex = 13;
            // 
            // pnl_z_n
            // 
            this.pnl_z_n.AutoScroll = true;
            this.pnl_z_n.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_z_n.Location = new System.Drawing.Point(22, 20);
            this.pnl_z_n.Name = "pnl_z_n";
            this.pnl_z_n.Size = new System.Drawing.Size(230, 245);
            this.pnl_z_n.TabIndex = 10;
            // 
            // tp_test_auto
            // 
            this.tp_test_auto.Controls.Add(this.gbx_gamyba);
            this.tp_test_auto.Controls.Add(this.rtb_test_auto);
            this.tp_test_auto.Controls.Add(this.btn_tst_auto_stop);
            this.tp_test_auto.Controls.Add(this.btn_tst_auto_start);
            this.tp_test_auto.Location = new System.Drawing.Point(4, 22);
            this.tp_test_auto.Name = "tp_test_auto";
            this.tp_test_auto.Size = new System.Drawing.Size(752, 562);
            this.tp_test_auto.TabIndex = 7;
            this.tp_test_auto.Text = "Testas";
            this.tp_test_auto.UseVisualStyleBackColor = true;
            // 
            // gbx_gamyba
            // 
            this.gbx_gamyba.Controls.Add(this.label37);
            this.gbx_gamyba.Controls.Add(this.cbx_test_mode_gaminys);
            this.gbx_gamyba.Controls.Add(this.btn_tst_auto_print_err);
            this.gbx_gamyba.Controls.Add(this.rtb_test_auto_db_err);
            this.gbx_gamyba.Controls.Add(this.chb_test_auto_lokaliai);
            this.gbx_gamyba.Controls.Add(this.chb_test_auto_all_uzsak);
            this.gbx_gamyba.Controls.Add(this.chbl_test_auto_uzsakymai);
            this.gbx_gamyba.Controls.Add(this.lb_test_auto_operator_t);
            this.gbx_gamyba.Controls.Add(this.cbx_test_auto_operator);
            this.gbx_gamyba.Controls.Add(this.btn_test_auto_un_select);
            this.gbx_gamyba.Controls.Add(this.btn_test_auto_print);
            this.gbx_gamyba.Location = new System.Drawing.Point(453, 16);
            this.gbx_gamyba.Name = "gbx_gamyba";
            // At x=453 and width 293 the group ends at 746. Its bottom at 16 + 530 = 546 matches
            // the bottom of rtb_test_auto (45 + 501), so the two columns line up.
            this.gbx_gamyba.Size = new System.Drawing.Size(293, 530);
            this.gbx_gamyba.TabIndex = 53;
            this.gbx_gamyba.TabStop = false;
            this.gbx_gamyba.Text = "Gamyba";

            // label37
            // 
            this.label37.AutoSize = true;
            // Unlike the other labels here, this one gets an explicit 12-point font with character
            // set byte 0. Setting Font explicitly stops it from following later changes to the
            // parent's Font.
            this.label37.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(14, 27);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(75, 20);
            this.label37.TabIndex = 59;
            this.label37.Text = "Gaminys:";
            //
            // cbx_test_mode_gaminys
            //
            this.cbx_test_mode_gaminys.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cbx_test_mode_gaminys.FormattingEnabled = true;
            // Two fixed entries at index 0 and 1. Any code acting on SelectedIndex relies on this
            // order.
            this.cbx_test_mode_gaminys.Items.AddRange(new object[] {
            "WL800",
            "WLANP"});
            this.cbx_test_mode_gaminys.Location = new System.Drawing.Point(130, 24);
            this.cbx_test_mode_gaminys.Name = "cbx_test_mode_gaminys";
            this.cbx_test_mode_gaminys.Size = new System.Drawing.Size(157, 28);
            this.cbx_test_mode_gaminys.TabIndex = 58;
            // cbx_test_mode_gaminys_SelectedIndexChanged runs when the selection changes from the
            // user or from code assigning SelectedIndex.
            this.cbx_test_mode_gaminys.SelectedIndexChanged += new System.EventHandler(this.cbx_test_mode_gaminys_SelectedIndexChanged);

            // 
            // btn_tst_auto_print_err
            // 
            this.btn_tst_auto_print_err.Enabled = false;
            this.btn_tst_auto_print_err.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tst_auto_print_err.Location = new System.Drawing.Point(18, 499);
            this.btn_tst_auto_print_err.Name = "btn_tst_auto_print_err";
            this.btn_tst_auto_print_err.Size = new System.Drawing.Size(130, 23);
            this.btn_tst_auto_print_err.TabIndex = 57;
            this.btn_tst_auto_print_err.Text = "Klaidos lipdukas";
            this.btn_tst_auto_print_err.UseVisualStyleBackColor = true;
            this.btn_tst_auto_print_err.Click += new System.EventHandler(this.btn_tst_auto_print_err_Click);
            // 
            // rtb_test_auto_db_err
            // 
            this.rtb_test_auto_db_err.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Red ForeColor applies to text added with the default color. Setting Text later keeps
            // this color unless the rich text sets its own.
            this.rtb_test_auto_db_err.ForeColor = System.Drawing.Color.Red;
            this.rtb_test_auto_db_err.Location = new System.Drawing.Point(18, 339);
            this.rtb_test_auto_db_err.Name = "rtb_test_auto_db_err";
            this.rtb_test_auto_db_err.Size = new System.Drawing.Size(269, 154);
            this.rtb_test_auto_db_err.TabIndex = 55;
            this.rtb_test_auto_db_err.Text = "";
            // 
            // chb_test_auto_lokaliai
            // 
            this.chb_test_auto_lokaliai.AutoSize = true;
            this.chb_test_auto_lokaliai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Both checkboxes sit on the same row at y=100. 22 + 92 = 114 for the "select all" box
            // leaves 16 pixels before this one at x=130.
            this.chb_test_auto_lokaliai.Location = new System.Drawing.Point(130, 100);
            this.chb_test_auto_lokaliai.Name = "chb_test_auto_lokaliai";
            this.chb_test_auto_lokaliai.Size = new System.Drawing.Size(126, 17);
            this.chb_test_auto_lokaliai.TabIndex = 54;
            this.chb_test_auto_lokaliai.Text = "Testuoti be užsakymo";
            this.chb_test_auto_lokaliai.UseVisualStyleBackColor = true;
            // chb_test_auto_lokaliai_CheckedChanged runs on every change to this checkbox,
            // including ones made in code.
            this.chb_test_auto_lokaliai.CheckedChanged += new System.EventHandler(this.chb_test_auto_lokaliai_CheckedChanged);
            // 
            // chb_test_auto_all_uzsak
            // 
            this.chb_test_auto_all_uzsak.AutoSize = true;
            this.chb_test_auto_all_uzsak.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_test_auto_all_uzsak.Location = new System.Drawing.Point(22, 100);
            this.chb_test_auto_all_uzsak.Name = "chb_test_auto_all_uzsak";
            this.chb_test_auto_all_uzsak.Size = new System.Drawing.Size(92, 17);
            this.chb_test_auto_all_uzsak.TabIndex = 53;
            this.chb_test_auto_all_uzsak.Text = "Pasirinkti visus";
            this.chb_test_auto_all_uzsak.UseVisualStyleBackColor = true;
            // chb_test_auto_all_uzsak_CheckedChanged runs on every change to this checkbox,
            // whether clicked or set in code.
            this.chb_test_auto_all_uzsak.CheckedChanged += new System.EventHandler(this.chb_test_auto_all_uzsak_CheckedChanged);
            // 
            // chbl_test_auto_uzsakymai
            // 
            this.chbl_test_auto_uzsakymai.CheckOnClick = true;
            this.chbl_test_auto_uzsakymai.FormattingEnabled = true;
            // The list spans y=119 to 333. The red error box starts at 339, 6 pixels lower, and
            // both share x=18 and width 269.
            this.chbl_test_auto_uzsakymai.Location = new System.Drawing.Point(18, 119);
            this.chbl_test_auto_uzsakymai.Name = "chbl_test_auto_uzsakymai";
            this.chbl_test_auto_uzsakymai.Size = new System.Drawing.Size(269, 214);
            this.chbl_test_auto_uzsakymai.TabIndex = 52;
            // 
            // lb_test_auto_operator_t
            // 
            this.lb_test_auto_operator_t.AutoSize = true;
            this.lb_test_auto_operator_t.Location = new System.Drawing.Point(15, 57);
            this.lb_test_auto_operator_t.Name = "lb_test_auto_operator_t";
            this.lb_test_auto_operator_t.Size = new System.Drawing.Size(64, 13);
            this.lb_test_auto_operator_t.TabIndex = 51;
            this.lb_test_auto_operator_t.Text = "Operatorius:";
            // 
            // cbx_test_auto_operator
            // 
            this.cbx_test_auto_operator.FormattingEnabled = true;
            // No items are added to the operator combo box here. It keeps the editable default
            // style, so SelectedIndex may be -1.
            this.cbx_test_auto_operator.Location = new System.Drawing.Point(130, 54);
            this.cbx_test_auto_operator.Name = "cbx_test_auto_operator";
            this.cbx_test_auto_operator.Size = new System.Drawing.Size(157, 21);
            this.cbx_test_auto_operator.TabIndex = 50;
            // 
            // btn_test_auto_un_select
            // 
            this.btn_test_auto_un_select.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_test_auto_un_select.Location = new System.Drawing.Point(130, 77);
            this.btn_test_auto_un_select.Name = "btn_test_auto_un_select";
            this.btn_test_auto_un_select.Size = new System.Drawing.Size(157, 23);
            this.btn_test_auto_un_select.TabIndex = 49;
            this.btn_test_auto_un_select.Text = "Atnaujinti uzsakymų sąrašą";
            this.btn_test_auto_un_select.UseVisualStyleBackColor = true;
            // btn_test_auto_un_select_Click is the only event hook on this button.
            this.btn_test_auto_un_select.Click += new System.EventHandler(this.btn_test_auto_un_select_Click);
            // 
            // btn_test_auto_print
            // 
            this.btn_test_auto_print.Enabled = false;
            this.btn_test_auto_print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_test_auto_print.Location = new System.Drawing.Point(157, 499);
            this.btn_test_auto_print.Name = "btn_test_auto_print";
            this.btn_test_auto_print.Size = new System.Drawing.Size(130, 23);
            this.btn_test_auto_print.TabIndex = 48;
            this.btn_test_auto_print.Text = "Lipdukas";
            this.btn_test_auto_print.UseVisualStyleBackColor = true;
            this.btn_test_auto_print.Click += new System.EventHandler(this.btn_test_auto_print_Click);
            // 
            // rtb_test_auto
            // 
            this.rtb_test_auto.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtb_test_auto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_test_auto.Location = new System.Drawing.Point(15, 45);
            this.rtb_test_auto.Name = "rtb_test_auto";
            this.rtb_test_auto.Size = new System.Drawing.Size(432, 501);
            this.rtb_test_auto.TabIndex = 52;
            this.rtb_test_auto.Text = "";
            // 
            // btn_tst_auto_stop
            // 
            this.btn_tst_auto_stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Start at x=15 and stop at x=181 are each 160 wide. 15 + 160 = 175, so 6 pixels
            // separate the two buttons.
            this.btn_tst_auto_stop.Location = new System.Drawing.Point(181, 16);
            this.btn_tst_auto_stop.Name = "btn_tst_auto_stop";
            this.btn_tst_auto_stop.Size = new System.Drawing.Size(160, 23);
            this.btn_tst_auto_stop.TabIndex = 51;
            this.btn_tst_auto_stop.Text = "Stabdyti";
            this.btn_tst_auto_stop.UseVisualStyleBackColor = true;
            // btn_tst_auto_stop_Click is wired to the stop button. It runs on every click, whether
            // or not a test is in progress.
            this.btn_tst_auto_stop.Click += new System.EventHandler(this.btn_tst_auto_stop_Click);
            // 
            // btn_tst_auto_start
            // 
            this.btn_tst_auto_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tst_auto_start.Location = new System.Drawing.Point(15, 16);
            this.btn_tst_auto_start.Name = "btn_tst_auto_start";
            this.btn_tst_auto_start.Size = new System.Drawing.Size(160, 23);
            this.btn_tst_auto_start.TabIndex = 50;
            this.btn_tst_auto_start.Text = "Pradėti";
            this.btn_tst_auto_start.UseVisualStyleBackColor = true;
            // btn_tst_auto_start_Click is wired here. Each click runs the handler, so repeated
            // clicks reach it repeatedly unless the button is disabled elsewhere.
            this.btn_tst_auto_start.Click += new System.EventHandler(this.btn_tst_auto_start_Click);
            // 
            // tp_test
            // 
            this.tp_test.Controls.Add(this.lb_info_rx_cnt);
            this.tp_test.Controls.Add(this.lb_info_rq_cnt);
            this.tp_test.Controls.Add(this.pnl_tst_info_received);
            this.tp_test.Controls.Add(this.tb_console_tst);
            this.tp_test.Controls.Add(this.btn_test_auto_devinfo);
            this.tp_test.Controls.Add(this.rtb_test_auto_devinfo);
            this.tp_test.Controls.Add(this.btn_tst_com_close);
            this.tp_test.Controls.Add(this.lb_tst_t_com);
            this.tp_test.Controls.Add(this.btn_tst_com_open);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_deg_off);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_bag_off);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_komf_off);
            this.tp_test.Controls.Add(this.button4);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_gam_off);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_dur_off);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_deg);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_bag);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_komf);
            this.tp_test.Controls.Add(this.button5);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_gam);
            this.tp_test.Controls.Add(this.btn_tst_cr2_out_dur);
            this.tp_test.Controls.Add(this.lb_tst_cr2_volt);
            this.tp_test.Controls.Add(this.label4);
            this.tp_test.Controls.Add(this.lb_tst_cr2_in_lock);
            this.tp_test.Controls.Add(this.lb_tst_cr2_in_unl);
            this.tp_test.Controls.Add(this.lb_tst_cr2_name);
            this.tp_test.Controls.Add(this.pnl_tst_cr2_off);
            this.tp_test.Controls.Add(this.pnl_tst_cr2_on);
            this.tp_test.Controls.Add(this.btn_tst_cr2_stop);
            this.tp_test.Controls.Add(this.btn_tst_cr2_start);
            this.tp_test.Controls.Add(this.btn_tst_ap_off);
            this.tp_test.Controls.Add(this.lb_tst_t_ap);
            this.tp_test.Controls.Add(this.btn_tst_ap_on);
            this.tp_test.Controls.Add(this.pnl_tst_off);
            this.tp_test.Controls.Add(this.pnl_tst_on_manual);
            this.tp_test.Controls.Add(this.pnl_tst_on_auto);
            this.tp_test.Controls.Add(this.btn_tst_vltcal2);
            this.tp_test.Controls.Add(this.btn_tst_vltcal1);
            this.tp_test.Controls.Add(this.btn_tst_vltcal);
            this.tp_test.Controls.Add(this.tb_tst_vltcal2);
            this.tp_test.Controls.Add(this.tb_tst_vltcal1);
            this.tp_test.Controls.Add(this.tb_tst_vltcal);
            this.tp_test.Controls.Add(this.lb_tst_voltage);
            this.tp_test.Controls.Add(this.btn_tst_led);
            this.tp_test.Controls.Add(this.btn_tst_dato);
            this.tp_test.Controls.Add(this.btn_tst_out1);
            this.tp_test.Controls.Add(this.pnl_tst_i_clk);
            this.tp_test.Controls.Add(this.pnl_tst_i_dati);
            this.tp_test.Controls.Add(this.pnl_tst_i_mygt);
            this.tp_test.Controls.Add(this.pnl_tst_i_in2);
            this.tp_test.Controls.Add(this.pnl_tst_i_in1);
            this.tp_test.Controls.Add(this.pnl_tst_o_led);
            this.tp_test.Controls.Add(this.pnl_tst_o_dat);
            this.tp_test.Controls.Add(this.pnl_tst_o_out1);
            this.tp_test.Controls.Add(this.lb_tst_t_volt);
            this.tp_test.Controls.Add(this.lb_tst_t_clk);
            this.tp_test.Controls.Add(this.lb_tst_t_dati);
            this.tp_test.Controls.Add(this.lb_tst_t_mygt);
            this.tp_test.Controls.Add(this.lb_tst_t_in2);
            this.tp_test.Controls.Add(this.lb_tst_t_in1);
            this.tp_test.Controls.Add(this.lb_tst_t_led);
            this.tp_test.Controls.Add(this.lb_tst_t_dato);
            this.tp_test.Controls.Add(this.lb_tst_t_out1);
            this.tp_test.Controls.Add(this.btn_tst_stop);
            this.tp_test.Controls.Add(this.btn_tst_start_manual);
            this.tp_test.Controls.Add(this.btn_tst_start_auto);
            this.tp_test.Location = new System.Drawing.Point(4, 22);
            this.tp_test.Name = "tp_test";
            this.tp_test.Padding = new System.Windows.Forms.Padding(3);
            this.tp_test.Size = new System.Drawing.Size(752, 562);
            this.tp_test.TabIndex = 6;
            this.tp_test.Text = "Inzinerinis";
            this.tp_test.UseVisualStyleBackColor = true;
            // 
            // lb_info_rx_cnt
            // 
            this.lb_info_rx_cnt.AutoSize = true;
            // Both counters start at "0" in a column at x=228, request count at y=116 above
            // receive count at y=136. AutoSize lets them widen as the numbers grow.
            this.lb_info_rx_cnt.Location = new System.Drawing.Point(228, 136);
            this.lb_info_rx_cnt.Name = "lb_info_rx_cnt";
            this.lb_info_rx_cnt.Size = new System.Drawing.Size(13, 13);
            this.lb_info_rx_cnt.TabIndex = 76;
            this.lb_info_rx_cnt.Text = "0";
            // 
            // lb_info_rq_cnt
            // 
            this.lb_info_rq_cnt.AutoSize = true;
            this.lb_info_rq_cnt.Location = new System.Drawing.Point(228, 116);
            this.lb_info_rq_cnt.Name = "lb_info_rq_cnt";
            this.lb_info_rq_cnt.Size = new System.Drawing.Size(13, 13);
            this.lb_info_rq_cnt.TabIndex = 75;
            this.lb_info_rq_cnt.Text = "0";
            // 
            // pnl_tst_info_received
            // 
            this.pnl_tst_info_received.BackColor = System.Drawing.Color.WhiteSmoke;
            // A 17x17 WhiteSmoke square at (181, 132), on the same row as the receive counter to
            // its right.
            this.pnl_tst_info_received.Location = new System.Drawing.Point(181, 132);
            this.pnl_tst_info_received.Name = "pnl_tst_info_received";
            this.pnl_tst_info_received.Size = new System.Drawing.Size(17, 17);
            this.pnl_tst_info_received.TabIndex = 32;
            // 
            // tb_console_tst
            // 
            this.tb_console_tst.Location = new System.Drawing.Point(427, 513);
            this.tb_console_tst.Name = "tb_console_tst";
            this.tb_console_tst.Size = new System.Drawing.Size(310, 20);
            this.tb_console_tst.TabIndex = 72;
            // 
            // btn_test_auto_devinfo
            // 
            this.btn_test_auto_devinfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }
}
