/*
 * Sets up part of the loader window: the log tab's indicator squares, filter boxes and owner-drawn
 * log list, the modem upgrade tab page, the connection-method and control-panel option panels,
 * timers, two background workers and two USB device watchers, and finally the form's own size,
 * icon and events. Every statement dereferences a control field of the partial Form1, so those
 * fields must already be constructed when InitializeModemUpgradeAndPanels runs, or it stops with a
 * NullReferenceException. The handlers it names are only attached here, with +=, so calling the
 * method a second time would subscribe every handler again and each event would then run its
 * handler twice. It ends by resuming layout for the nested containers and then the form, so the
 * settings made above take effect together.
 */
using UsbLibrary;
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Net.NetworkInformation;
using System.Media;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.IO.Compression;
using Newtonsoft.Json;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        private void InitializeModemUpgradeAndPanels()
        {
            // The resource manager reads the resources embedded for the Form1 type; further down
            // it supplies the long Paradox description text and the window icon, and a key absent
            // from those resources makes GetString or GetObject return null instead of a value.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // 
            // lb_log_sos_ackonsend_t
            // 
            this.lb_log_sos_ackonsend_t.Name = "lb_log_sos_ackonsend_t";
            this.lb_log_sos_ackonsend_t.Size = new System.Drawing.Size(67, 13);
            this.lb_log_sos_ackonsend_t.TabIndex = 50;
            this.lb_log_sos_ackonsend_t.Text = "Ack on send";
            // 
            // pnl_log_sos_send
            // 
            this.pnl_log_sos_send.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_log_sos_send.Location = new System.Drawing.Point(8, 47);
            this.pnl_log_sos_send.Name = "pnl_log_sos_send";
            this.pnl_log_sos_send.Size = new System.Drawing.Size(8, 8);
            this.pnl_log_sos_send.TabIndex = 51;
            // 
            // lb_log_sos_send_t
            // 
            this.lb_log_sos_send_t.AutoSize = true;
            // Captions start at x=17, one pixel past the squares' right edge (8+8=16), and 3
            // pixels above their square (44 against 47), which centres a 13-pixel text line on an
            // 8-pixel square: text centre 50.5, square centre 51.
            this.lb_log_sos_send_t.Location = new System.Drawing.Point(17, 44);
            this.lb_log_sos_send_t.Name = "lb_log_sos_send_t";
            this.lb_log_sos_send_t.Size = new System.Drawing.Size(32, 13);
            this.lb_log_sos_send_t.TabIndex = 50;
            this.lb_log_sos_send_t.Text = "Send";
            // 
            // pnl_log_sos_disconn
            // 
            this.pnl_log_sos_disconn.BackColor = System.Drawing.Color.WhiteSmoke;
            // Disconnect is the middle row, 14 pixels below Connect and 14 above Send.
            this.pnl_log_sos_disconn.Location = new System.Drawing.Point(8, 33);
            this.pnl_log_sos_disconn.Name = "pnl_log_sos_disconn";
            this.pnl_log_sos_disconn.Size = new System.Drawing.Size(8, 8);
            this.pnl_log_sos_disconn.TabIndex = 51;
            // 
            // lb_log_sos_disconn_t
            // 
            this.lb_log_sos_disconn_t.AutoSize = true;
            // AutoSize lets this caption grow to fit its text, while the 61×13 Size only records
            // the measured size at design time.
            this.lb_log_sos_disconn_t.Location = new System.Drawing.Point(17, 30);
            this.lb_log_sos_disconn_t.Name = "lb_log_sos_disconn_t";
            this.lb_log_sos_disconn_t.Size = new System.Drawing.Size(61, 13);
            this.lb_log_sos_disconn_t.TabIndex = 50;
            this.lb_log_sos_disconn_t.Text = "Disconnect";
            // 
            // pnl_log_sos_connect
            // 
            this.pnl_log_sos_connect.BackColor = System.Drawing.Color.WhiteSmoke;
            // Connect is the top row: square at y=19 and caption at y=16; each further row adds
            // 14, so another indicator would take y=61 for the square and y=58 for its caption.
            this.pnl_log_sos_connect.Location = new System.Drawing.Point(8, 19);
            this.pnl_log_sos_connect.Name = "pnl_log_sos_connect";
            this.pnl_log_sos_connect.Size = new System.Drawing.Size(8, 8);
            this.pnl_log_sos_connect.TabIndex = 49;
            // 
            // lb_log_sos_connect_t
            // 
            this.lb_log_sos_connect_t.AutoSize = true;
            // Connect has TabIndex 47 while the other captions use 50, so it comes first when
            // tabbing among these labels.
            this.lb_log_sos_connect_t.Location = new System.Drawing.Point(17, 16);
            this.lb_log_sos_connect_t.Name = "lb_log_sos_connect_t";
            this.lb_log_sos_connect_t.Size = new System.Drawing.Size(47, 13);
            this.lb_log_sos_connect_t.TabIndex = 47;
            this.lb_log_sos_connect_t.Text = "Connect";
            // 
            // chb_log_mod
            // 
            this.chb_log_mod.AutoSize = true;
            // Checked and CheckState are both written and describe the same state for a two-state
            // box; whichever is assigned last decides, so changing only one of the pair leaves the
            // later line in control.
            this.chb_log_mod.Checked = true;
            this.chb_log_mod.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_log_mod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_mod.Location = new System.Drawing.Point(303, 504);
            this.chb_log_mod.Name = "chb_log_mod";
            this.chb_log_mod.Size = new System.Drawing.Size(48, 17);
            this.chb_log_mod.TabIndex = 76;
            this.chb_log_mod.Text = "MOD";
            this.chb_log_mod.UseVisualStyleBackColor = true;
            // 
            // tb_log_search
            // 
            this.tb_log_search.Location = new System.Drawing.Point(340, 16);
            this.tb_log_search.Name = "tb_log_search";
            this.tb_log_search.Size = new System.Drawing.Size(93, 20);
            this.tb_log_search.TabIndex = 75;
            // 
            // chb_autoread
            // 
            this.chb_autoread.AutoSize = true;
            this.chb_autoread.Checked = true;
            this.chb_autoread.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_autoread.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_autoread.Location = new System.Drawing.Point(447, 524);
            this.chb_autoread.Name = "chb_autoread";
            this.chb_autoread.Size = new System.Drawing.Size(125, 17);
            this.chb_autoread.TabIndex = 74;
            this.chb_autoread.Text = "auto read on connect";
            this.chb_autoread.UseVisualStyleBackColor = true;
            // 
            // btn_dbg
            // 
            this.btn_dbg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The debug button sits at (701,530); its 45-pixel width fits the short caption, and
            // its Click handler is attached two lines down.
            this.btn_dbg.Location = new System.Drawing.Point(701, 530);
            this.btn_dbg.Name = "btn_dbg";
            this.btn_dbg.Size = new System.Drawing.Size(45, 23);
            this.btn_dbg.TabIndex = 72;
            this.btn_dbg.Text = "Dbg if";
            this.btn_dbg.UseVisualStyleBackColor = true;
            this.btn_dbg.Click += new System.EventHandler(this.btn_dbg_Click);
            // 
            // chb_log_zh
            // 
            this.chb_log_zh.AutoSize = true;
            this.chb_log_zh.Checked = true;
            this.chb_log_zh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_log_zh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // ZH starts checked; MOD, ZH, DAT and AT all start checked, while TIM, MF and Pause
            // start cleared.
            this.chb_log_zh.Location = new System.Drawing.Point(259, 504);
            this.chb_log_zh.Name = "chb_log_zh";
            this.chb_log_zh.Size = new System.Drawing.Size(38, 17);
            this.chb_log_zh.TabIndex = 71;
            this.chb_log_zh.Text = "ZH";
            this.chb_log_zh.UseVisualStyleBackColor = true;
            // 
            // chb_log_dat
            // 
            this.chb_log_dat.AutoSize = true;
            this.chb_log_dat.Checked = true;
            this.chb_log_dat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_log_dat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_dat.Location = new System.Drawing.Point(208, 504);
            this.chb_log_dat.Name = "chb_log_dat";
            this.chb_log_dat.Size = new System.Drawing.Size(45, 17);
            this.chb_log_dat.TabIndex = 70;
            this.chb_log_dat.Text = "DAT";
            this.chb_log_dat.UseVisualStyleBackColor = true;
            // 
            // chb_log_mf
            // 
            this.chb_log_mf.AutoSize = true;
            // MF sets neither Checked nor CheckState, so it keeps the default unchecked state.
            this.chb_log_mf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_mf.Location = new System.Drawing.Point(164, 504);
            this.chb_log_mf.Name = "chb_log_mf";
            this.chb_log_mf.Size = new System.Drawing.Size(38, 17);
            this.chb_log_mf.TabIndex = 69;
            this.chb_log_mf.Text = "MF";
            this.chb_log_mf.UseVisualStyleBackColor = true;
            // 
            // chb_log_timupd
            // 
            this.chb_log_timupd.AutoSize = true;
            // TIM also starts unchecked; its 42-pixel width ends at 159, five pixels before MF.
            this.chb_log_timupd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_timupd.Location = new System.Drawing.Point(117, 504);
            this.chb_log_timupd.Name = "chb_log_timupd";
            this.chb_log_timupd.Size = new System.Drawing.Size(42, 17);
            this.chb_log_timupd.TabIndex = 68;
            this.chb_log_timupd.Text = "TIM";
            this.chb_log_timupd.UseVisualStyleBackColor = true;
            // 
            // chb_log_at
            // 
            this.chb_log_at.AutoSize = true;
            this.chb_log_at.Checked = true;
            this.chb_log_at.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_log_at.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_at.Location = new System.Drawing.Point(74, 504);
            this.chb_log_at.Name = "chb_log_at";
            this.chb_log_at.Size = new System.Drawing.Size(37, 17);
            this.chb_log_at.TabIndex = 67;
            this.chb_log_at.Text = "AT";
            this.chb_log_at.UseVisualStyleBackColor = true;
            // 
            // chb_log_pause
            // 
            this.chb_log_pause.AutoSize = true;
            // Pause starts cleared and has TabIndex 23, far below the filter boxes' 67 to 76, so
            // it comes earlier in tab order than they do.
            this.chb_log_pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_log_pause.Location = new System.Drawing.Point(15, 504);
            this.chb_log_pause.Name = "chb_log_pause";
            this.chb_log_pause.Size = new System.Drawing.Size(53, 17);
            this.chb_log_pause.TabIndex = 23;
            this.chb_log_pause.Text = "Pause";
            this.chb_log_pause.UseVisualStyleBackColor = true;
            // 
            // btn_log_clear
            // 
            this.btn_log_clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Clear's right edge 391+42=433 lines up with the log list's right edge, and its y=501
            // with a height of 23 keeps it level with the 17-pixel check boxes at y=504.
            this.btn_log_clear.Location = new System.Drawing.Point(391, 501);
            this.btn_log_clear.Name = "btn_log_clear";
            this.btn_log_clear.Size = new System.Drawing.Size(42, 23);
            this.btn_log_clear.TabIndex = 22;
            this.btn_log_clear.Text = "Clear";
            this.btn_log_clear.UseVisualStyleBackColor = true;
            this.btn_log_clear.Click += new System.EventHandler(this.btn_log_clear_Click);
            // 
            // lbx_log
            // 
            this.lbx_log.ColumnWidth = 600;
            // OwnerDrawVariable means the list paints nothing itself: every visible item goes
            // through my_lbx_log_DrawItem, so an exception or early return there leaves that row
            // blank; in variable mode item heights come from a MeasureItem event, and only
            // DrawItem and MouseUp are attached in this method.
            this.lbx_log.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            // A 6.75-point font with GdiCharSet 0 keeps log lines small, so more of them fit in
            // the 482-pixel-high list.
            this.lbx_log.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbx_log.FormattingEnabled = true;
            this.lbx_log.HorizontalScrollbar = true;
            this.lbx_log.Location = new System.Drawing.Point(15, 16);
            this.lbx_log.Name = "lbx_log";
            // MultiExtended allows Shift and Ctrl range selection, so SelectedItems can hold many
            // lines at once and code reacting to mouse-up cannot treat SelectedIndex as the only
            // selected line.
            this.lbx_log.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbx_log.Size = new System.Drawing.Size(418, 482);
            this.lbx_log.TabIndex = 0;
            this.lbx_log.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.my_lbx_log_DrawItem);
            this.lbx_log.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbx_log_MouseUp);
            // 
            // tp_modem_upg
            // 
            this.tp_modem_upg.Controls.Add(this.lb_mod_upd_no_rst);
            this.tp_modem_upg.Controls.Add(this.lb_mod_upd_pwr);
            this.tp_modem_upg.Controls.Add(this.label40);
            this.tp_modem_upg.Controls.Add(this.label39);
            this.tp_modem_upg.Controls.Add(this.lb_mod_upd_on);
            this.tp_modem_upg.Controls.Add(this.label38);
            this.tp_modem_upg.Controls.Add(this.btn_mod_upd_log_clr);
            this.tp_modem_upg.Controls.Add(this.tb_mod_upd_check_del);
            this.tp_modem_upg.Controls.Add(this.lb_mod_upg_status);
            this.tp_modem_upg.Controls.Add(this.rtb_log);
            this.tp_modem_upg.Controls.Add(this.btn_modem_upg_fin);
            this.tp_modem_upg.Controls.Add(this.btn_modem_upg_start);
            // The page occupies 752×562 at (4,22) with 3 pixels of padding on each side; its
            // children are placed in the page's own coordinates.
            this.tp_modem_upg.Location = new System.Drawing.Point(4, 22);
            this.tp_modem_upg.Name = "tp_modem_upg";
            this.tp_modem_upg.Padding = new System.Windows.Forms.Padding(3);
            this.tp_modem_upg.Size = new System.Drawing.Size(752, 562);
            this.tp_modem_upg.TabIndex = 11;
            this.tp_modem_upg.Text = "Modem Upgrade";
            this.tp_modem_upg.UseVisualStyleBackColor = true;
            // 
            // lb_mod_upd_no_rst
            // 
            this.lb_mod_upd_no_rst.AutoSize = true;
            // The three value labels at x=530 start with the text "ne" and stay that way until
            // their Text is reassigned; they line up with the captions at x=369 on rows 404, 430
            // and 456, which are 26 pixels apart.
            this.lb_mod_upd_no_rst.Location = new System.Drawing.Point(530, 456);
            this.lb_mod_upd_no_rst.Name = "lb_mod_upd_no_rst";
            this.lb_mod_upd_no_rst.Size = new System.Drawing.Size(19, 13);
            this.lb_mod_upd_no_rst.TabIndex = 30;
            this.lb_mod_upd_no_rst.Text = "ne";
            // 
            // lb_mod_upd_pwr
            // 
            this.lb_mod_upd_pwr.AutoSize = true;
            // By row, lb_mod_upd_on pairs with label38 at y=404, lb_mod_upd_pwr with label39 at
            // y=430 and lb_mod_upd_no_rst with label40 at y=456; the Add order above lists them
            // differently, so match them by y and not by list position.
            this.lb_mod_upd_pwr.Location = new System.Drawing.Point(530, 430);
            this.lb_mod_upd_pwr.Name = "lb_mod_upd_pwr";
            this.lb_mod_upd_pwr.Size = new System.Drawing.Size(19, 13);
            this.lb_mod_upd_pwr.TabIndex = 29;
            this.lb_mod_upd_pwr.Text = "ne";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            // label40 is the third caption row; AutoSize sizes each caption to its text, so the
            // values at x=530 stay clear of the widest caption, which ends at 369+145=514.
            this.label40.Location = new System.Drawing.Point(369, 456);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(95, 13);
            this.label40.TabIndex = 28;
            this.label40.Text = "Modemas ijungtas:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(369, 430);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(102, 13);
            this.label39.TabIndex = 27;
            this.label39.Text = "Modemo maitinimas:";
            // 
            // lb_mod_upd_on
            // 
            this.lb_mod_upd_on.AutoSize = true;
            this.lb_mod_upd_on.Location = new System.Drawing.Point(530, 404);
            this.lb_mod_upd_on.Name = "lb_mod_upd_on";
            this.lb_mod_upd_on.Size = new System.Drawing.Size(19, 13);
            this.lb_mod_upd_on.TabIndex = 26;
            this.lb_mod_upd_on.Text = "ne";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            // The first caption row sits at y=404, seven pixels below the log's clear button row
            // at 397.
            this.label38.Location = new System.Drawing.Point(369, 404);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(145, 13);
            this.label38.TabIndex = 25;
            this.label38.Text = "Modemo atnaujinimo rezimas:";
            // 
            // btn_mod_upd_log_clr
            // 
            this.btn_mod_upd_log_clr.Location = new System.Drawing.Point(639, 397);
            // The clear button sits at y=397, six pixels below the rich text log's bottom edge at
            // 22+369=391, with the small text box to its right at x=699.
            this.btn_mod_upd_log_clr.Name = "btn_mod_upd_log_clr";
            this.btn_mod_upd_log_clr.Size = new System.Drawing.Size(54, 20);
            this.btn_mod_upd_log_clr.TabIndex = 24;
            this.btn_mod_upd_log_clr.Text = "clr";
            this.btn_mod_upd_log_clr.UseVisualStyleBackColor = true;
            this.btn_mod_upd_log_clr.Click += new System.EventHandler(this.btn_mod_upd_log_clr_Click);
            // 
            // tb_mod_upd_check_del
            // 
            this.tb_mod_upd_check_del.Location = new System.Drawing.Point(699, 397);
            this.tb_mod_upd_check_del.Name = "tb_mod_upd_check_del";
            this.tb_mod_upd_check_del.Size = new System.Drawing.Size(31, 20);
            this.tb_mod_upd_check_del.TabIndex = 23;
            this.tb_mod_upd_check_del.Text = "5";
            // 
            // lb_mod_upg_status
            // 
            this.lb_mod_upg_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // AutoSize is off, so long status text wraps inside the fixed 275×377 area under the
            // two large buttons; its right edge 27+275=302 matches the buttons' right edge
            // 30+272=302, and it starts as "-" in bold green 12-point type.
            this.lb_mod_upg_status.ForeColor = System.Drawing.Color.Green;
            this.lb_mod_upg_status.Location = new System.Drawing.Point(27, 182);
            this.lb_mod_upg_status.Name = "lb_mod_upg_status";
            this.lb_mod_upg_status.Size = new System.Drawing.Size(275, 377);
            this.lb_mod_upg_status.TabIndex = 22;
            this.lb_mod_upg_status.Text = "-";
            // 
            // rtb_log
            // 
            this.rtb_log.Location = new System.Drawing.Point(352, 22);
            // Starts with empty text; its left edge at x=352 leaves a 50-pixel gap after the
            // status column, which ends at 302.
            this.rtb_log.Name = "rtb_log";
            this.rtb_log.Size = new System.Drawing.Size(378, 369);
            this.rtb_log.TabIndex = 21;
            this.rtb_log.Text = "";
            // 
            // btn_modem_upg_fin
            // 
            this.btn_modem_upg_fin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The second step button sits 12 pixels under the first (22+60=82, then 94−82=12), and
            // its TabIndex 20 follows the start button's 19, so Tab moves from the start button to
            // this one.
            this.btn_modem_upg_fin.Location = new System.Drawing.Point(30, 94);
            this.btn_modem_upg_fin.Name = "btn_modem_upg_fin";
            this.btn_modem_upg_fin.Size = new System.Drawing.Size(272, 61);
            this.btn_modem_upg_fin.TabIndex = 20;
            this.btn_modem_upg_fin.Text = "TIKRINTI AR PAVYKO";
            this.btn_modem_upg_fin.UseVisualStyleBackColor = true;
            this.btn_modem_upg_fin.Click += new System.EventHandler(this.btn_modem_upg_fin_Click);
            // 
            // btn_modem_upg_start
            // 
            this.btn_modem_upg_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The start button heads the page at y=22, the same top edge as the rich text log.
            this.btn_modem_upg_start.Location = new System.Drawing.Point(30, 22);
            this.btn_modem_upg_start.Name = "btn_modem_upg_start";
            this.btn_modem_upg_start.Size = new System.Drawing.Size(272, 60);
            this.btn_modem_upg_start.TabIndex = 19;
            this.btn_modem_upg_start.Text = "PARUOŠTI ATNAUJINIMUI";
            this.btn_modem_upg_start.UseVisualStyleBackColor = true;
            this.btn_modem_upg_start.Click += new System.EventHandler(this.btn_modem_upg_start_Click);
            // 
            // lb_port_t
            // 
            this.lb_port_t.AutoSize = true;
            // This caption, the refresh button and the port combo box are the children of pnl_rs.
            this.lb_port_t.Location = new System.Drawing.Point(22, 7);
            this.lb_port_t.Name = "lb_port_t";
            this.lb_port_t.Size = new System.Drawing.Size(29, 13);
            this.lb_port_t.TabIndex = 16;
            this.lb_port_t.Text = "Port:";
            // 
            // btn_save
            // 
            this.btn_save.Enabled = false;
            this.btn_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save.Location = new System.Drawing.Point(802, 597);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(157, 23);
            this.btn_save.TabIndex = 17;
            this.btn_save.Text = "Write settings";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // pb_rw
            // 
            this.pb_rw.Location = new System.Drawing.Point(0, 627);
            this.pb_rw.Name = "pb_rw";
            this.pb_rw.Size = new System.Drawing.Size(972, 10);
            this.pb_rw.Step = 1;
            this.pb_rw.TabIndex = 10;
            // 
            // lb_cp_type_t
            // 
            this.lb_cp_type_t.AutoSize = true;
            // This caption and the combo box beside it share row y≈3 to 6 at the top of
            // pnl_cp_sel, directly above the option panels that start at y=24.
            this.lb_cp_type_t.Location = new System.Drawing.Point(9, 6);
            this.lb_cp_type_t.Name = "lb_cp_type_t";
            this.lb_cp_type_t.Size = new System.Drawing.Size(85, 13);
            this.lb_cp_type_t.TabIndex = 11;
            this.lb_cp_type_t.Text = "Operation mode:";
            // 
            // cbx_cp_type
            // 
            this.cbx_cp_type.FormattingEnabled = true;
            // Item positions fix the SelectedIndex values: 0 LANLENIX, 1 DSC, 2 PARADOX, 3 OTHER,
            // so inserting or reordering items shifts the index any reader of SelectedIndex sees;
            // the default DropDown style lets the user type text that matches no item, which
            // leaves SelectedIndex at -1.
            this.cbx_cp_type.Items.AddRange(new object[] {
            "LANLENIX",
            "DSC",
            "PARADOX",
            "OTHER"});
            this.cbx_cp_type.Location = new System.Drawing.Point(110, 3);
            this.cbx_cp_type.Name = "cbx_cp_type";
            this.cbx_cp_type.Size = new System.Drawing.Size(85, 21);
            this.cbx_cp_type.TabIndex = 11;
            // SelectedIndexChanged fires for programmatic changes of SelectedIndex as well as user
            // choices, so assigning it from code also runs this handler.
            this.cbx_cp_type.SelectedIndexChanged += new System.EventHandler(this.cbx_cp_type_SelectedIndexChanged);
            // 
            // btn_serial_scan
            // 
            this.btn_serial_scan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The ↻ glyph is the whole caption of this 26×21 button at x=155 inside pnl_rs.
            this.btn_serial_scan.Location = new System.Drawing.Point(155, 4);
            this.btn_serial_scan.Name = "btn_serial_scan";
            this.btn_serial_scan.Size = new System.Drawing.Size(26, 21);
            this.btn_serial_scan.TabIndex = 18;
            this.btn_serial_scan.Text = "↻";
            this.btn_serial_scan.UseVisualStyleBackColor = true;
            this.btn_serial_scan.Click += new System.EventHandler(this.btn_serial_scan_Click);
            // 
            // pnl_rs
            // 
            this.pnl_rs.Controls.Add(this.lb_port_t);
            this.pnl_rs.Controls.Add(this.btn_serial_scan);
            this.pnl_rs.Controls.Add(this.cbx_com);
            this.pnl_rs.Location = new System.Drawing.Point(3, 153);
            this.pnl_rs.Name = "pnl_rs";
            this.pnl_rs.Size = new System.Drawing.Size(200, 80);
            this.pnl_rs.TabIndex = 11;
            this.pnl_rs.Visible = false;
            // 
            // pnl_wifi
            // 
            this.pnl_wifi.Controls.Add(this.btn_direct_conn);
            this.pnl_wifi.Controls.Add(this.btn_wifi_return_to_home);
            this.pnl_wifi.Controls.Add(this.btn_wifiScan);
            this.pnl_wifi.Location = new System.Drawing.Point(3, 153);
            this.pnl_wifi.Name = "pnl_wifi";
            this.pnl_wifi.Size = new System.Drawing.Size(200, 80);
            this.pnl_wifi.TabIndex = 19;
            // 
            // btn_direct_conn
            // 
            this.btn_direct_conn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // All three buttons are 160 pixels wide at x=20, centring them in the 200-pixel panel
            // with 20 pixels on each side.
            this.btn_direct_conn.Location = new System.Drawing.Point(20, 29);
            this.btn_direct_conn.Name = "btn_direct_conn";
            this.btn_direct_conn.Size = new System.Drawing.Size(160, 23);
            this.btn_direct_conn.TabIndex = 20;
            this.btn_direct_conn.Text = "Direct connect to IP address";
            this.btn_direct_conn.UseVisualStyleBackColor = true;
            this.btn_direct_conn.Click += new System.EventHandler(this.btn_direct_conn_Click);
            // 
            // btn_wifi_return_to_home
            // 
            this.btn_wifi_return_to_home.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_wifi_return_to_home.Location = new System.Drawing.Point(20, 54);
            this.btn_wifi_return_to_home.Name = "btn_wifi_return_to_home";
            this.btn_wifi_return_to_home.Size = new System.Drawing.Size(160, 23);
            this.btn_wifi_return_to_home.TabIndex = 19;
            this.btn_wifi_return_to_home.Text = "Disconnect";
            this.btn_wifi_return_to_home.UseVisualStyleBackColor = true;
            this.btn_wifi_return_to_home.Click += new System.EventHandler(this.btn_wifi_return_to_home_Click);
            // 
            // btn_wifiScan
            // 
            this.btn_wifiScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_wifiScan.Location = new System.Drawing.Point(20, 4);
            this.btn_wifiScan.Name = "btn_wifiScan";
            this.btn_wifiScan.Size = new System.Drawing.Size(160, 23);
            this.btn_wifiScan.TabIndex = 18;
            this.btn_wifiScan.Text = "Start scan";
            this.btn_wifiScan.UseVisualStyleBackColor = true;
            this.btn_wifiScan.Click += new System.EventHandler(this.btn_wifiScan_Click);
            // 
            // bw_wifiScan
            // 
            this.bw_wifiScan.WorkerSupportsCancellation = true;
            this.bw_wifiScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_wifiScan_DoWork);
            this.bw_wifiScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_wifiScan_RunWorkerCompleted);
            // 
            // bw_waitForConnectionToWL800AP
            // 
            this.bw_waitForConnectionToWL800AP.WorkerReportsProgress = true;
            this.bw_waitForConnectionToWL800AP.WorkerSupportsCancellation = true;
            this.bw_waitForConnectionToWL800AP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_waitForConnectionToWL800AP_DoWork);
            this.bw_waitForConnectionToWL800AP.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_waitForConnectionToWL800AP_ProgressChanged);
            this.bw_waitForConnectionToWL800AP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_waitForConnectionToWL800AP_RunWorkerCompleted);
            // 
            // lb_status
            // 
            this.lb_status.AutoSize = true;
            // AutoSize with a starting width of 0 and no text means the label takes no room until
            // text is assigned; it then grows rightward from x=252, just past the Logs link, which
            // ends at 206+43=249.
            this.lb_status.Location = new System.Drawing.Point(252, 602);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(0, 13);
            this.lb_status.TabIndex = 11;
            // 
            // lb_conn_meth_t
            // 
            this.lb_conn_meth_t.AutoSize = true;
            // The caption at y=110 sits above the connection-mode list at y=128, which in turn
            // sits above the shared panel slot at y=153.
            this.lb_conn_meth_t.Location = new System.Drawing.Point(9, 110);
            this.lb_conn_meth_t.Name = "lb_conn_meth_t";
            this.lb_conn_meth_t.Size = new System.Drawing.Size(147, 13);
            this.lb_conn_meth_t.TabIndex = 20;
            this.lb_conn_meth_t.Text = "Connection method selection:";
            // 
            // pnl_pdx_settings
            // 
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_pc_pass_check);
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_pc_pass_descr);
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_sections_t);
            this.pnl_pdx_settings.Controls.Add(this.cbx_pdx_cp_type);
            this.pnl_pdx_settings.Controls.Add(this.cbx_pdx_baud);
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_bud_t);
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_panel_t);
            this.pnl_pdx_settings.Controls.Add(this.lb_pdx_pc_pass_t);
            this.pnl_pdx_settings.Controls.Add(this.btn_pdx_check_pc_pass);
            this.pnl_pdx_settings.Controls.Add(this.tb_pdx_pc_pass);
            this.pnl_pdx_settings.Location = new System.Drawing.Point(3, 24);
            this.pnl_pdx_settings.Name = "pnl_pdx_settings";
            this.pnl_pdx_settings.Size = new System.Drawing.Size(200, 276);
            this.pnl_pdx_settings.TabIndex = 11;
            this.pnl_pdx_settings.Visible = false;
            // 
            // lb_pdx_pc_pass_check
            // 
            this.lb_pdx_pc_pass_check.Location = new System.Drawing.Point(9, 237);
            this.lb_pdx_pc_pass_check.Name = "lb_pdx_pc_pass_check";
            this.lb_pdx_pc_pass_check.Size = new System.Drawing.Size(183, 29);
            this.lb_pdx_pc_pass_check.TabIndex = 29;
            this.lb_pdx_pc_pass_check.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_pdx_pc_pass_descr
            // 
            this.lb_pdx_pc_pass_descr.Location = new System.Drawing.Point(9, 93);
            this.lb_pdx_pc_pass_descr.Name = "lb_pdx_pc_pass_descr";
            this.lb_pdx_pc_pass_descr.Size = new System.Drawing.Size(183, 115);
            this.lb_pdx_pc_pass_descr.TabIndex = 28;
            this.lb_pdx_pc_pass_descr.Text = resources.GetString("lb_pdx_pc_pass_descr.Text");
            // 
            // lb_pdx_sections_t
            // 
            this.lb_pdx_sections_t.AutoSize = true;
            // The hint sits right of the password caption on the row below the password box, which
            // ends at 48+20=68.
            this.lb_pdx_sections_t.Location = new System.Drawing.Point(73, 71);
            this.lb_pdx_sections_t.Name = "lb_pdx_sections_t";
            this.lb_pdx_sections_t.Size = new System.Drawing.Size(124, 13);
            this.lb_pdx_sections_t.TabIndex = 27;
            this.lb_pdx_sections_t.Text = "(sections [911] or [3012])";
            // 
            // cbx_pdx_cp_type
            // 
            this.cbx_pdx_cp_type.FormattingEnabled = true;
            // Index 0 is Auto detect, then SP, EVO and SP+ at 1 to 3; like the mode list it keeps
            // the editable DropDown style, so typed text that matches no item leaves SelectedIndex
            // at -1.
            this.cbx_pdx_cp_type.Items.AddRange(new object[] {
            "Auto detect",
            "SP",
            "EVO",
            "SP+"});
            this.cbx_pdx_cp_type.Location = new System.Drawing.Point(107, 2);
            this.cbx_pdx_cp_type.Name = "cbx_pdx_cp_type";
            this.cbx_pdx_cp_type.Size = new System.Drawing.Size(85, 21);
            this.cbx_pdx_cp_type.TabIndex = 26;
            this.cbx_pdx_cp_type.SelectedIndexChanged += new System.EventHandler(this.cbx_pdx_cp_type_SelectedIndexChanged);
            // 
            // cbx_pdx_baud
            // 
            this.cbx_pdx_baud.Enabled = false;
            this.cbx_pdx_baud.FormattingEnabled = true;
            this.cbx_pdx_baud.Items.AddRange(new object[] {
            "38400",
            "57600"});
            this.cbx_pdx_baud.Location = new System.Drawing.Point(107, 25);
            this.cbx_pdx_baud.Name = "cbx_pdx_baud";
            this.cbx_pdx_baud.Size = new System.Drawing.Size(85, 21);
            this.cbx_pdx_baud.TabIndex = 21;
            // 
            // lb_pdx_bud_t
            // 
            this.lb_pdx_bud_t.AutoSize = true;
            this.lb_pdx_bud_t.Enabled = false;
            this.lb_pdx_bud_t.Location = new System.Drawing.Point(6, 28);
            this.lb_pdx_bud_t.Name = "lb_pdx_bud_t";
            this.lb_pdx_bud_t.Size = new System.Drawing.Size(56, 13);
            this.lb_pdx_bud_t.TabIndex = 25;
            this.lb_pdx_bud_t.Text = "Baud rate:";
            // 
            // lb_pdx_panel_t
            // 
            this.lb_pdx_panel_t.AutoSize = true;
            // The caption column at x=6 lines up the Control panel, Baud rate and PC password
            // captions with their inputs at x=107 on rows 2, 25 and 48, 23 pixels apart.
            this.lb_pdx_panel_t.Location = new System.Drawing.Point(6, 5);
            this.lb_pdx_panel_t.Name = "lb_pdx_panel_t";
            this.lb_pdx_panel_t.Size = new System.Drawing.Size(72, 13);
            this.lb_pdx_panel_t.TabIndex = 22;
            this.lb_pdx_panel_t.Text = "Control panel:";
            // 
            // lb_pdx_pc_pass_t
            // 
            this.lb_pdx_pc_pass_t.AutoSize = true;
            this.lb_pdx_pc_pass_t.Location = new System.Drawing.Point(6, 51);
            this.lb_pdx_pc_pass_t.Name = "lb_pdx_pc_pass_t";
            this.lb_pdx_pc_pass_t.Size = new System.Drawing.Size(72, 13);
            this.lb_pdx_pc_pass_t.TabIndex = 21;
            this.lb_pdx_pc_pass_t.Text = "PC password:";
            // 
            // btn_pdx_check_pc_pass
            // 
            this.btn_pdx_check_pc_pass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The full-width button spans 183 pixels from x=9, the same width as the description
            // above and the result label below.
            this.btn_pdx_check_pc_pass.Location = new System.Drawing.Point(9, 211);
            this.btn_pdx_check_pc_pass.Name = "btn_pdx_check_pc_pass";
            this.btn_pdx_check_pc_pass.Size = new System.Drawing.Size(183, 23);
            this.btn_pdx_check_pc_pass.TabIndex = 20;
            this.btn_pdx_check_pc_pass.Text = "Try to connect to the control panel";
            this.btn_pdx_check_pc_pass.UseVisualStyleBackColor = true;
            this.btn_pdx_check_pc_pass.Click += new System.EventHandler(this.btn_pdx_check_pc_pass_Click);
            // 
            // tb_pdx_pc_pass
            // 
            this.tb_pdx_pc_pass.Location = new System.Drawing.Point(107, 48);
            this.tb_pdx_pc_pass.Name = "tb_pdx_pc_pass";
            this.tb_pdx_pc_pass.Size = new System.Drawing.Size(85, 20);
            this.tb_pdx_pc_pass.TabIndex = 11;
            this.tb_pdx_pc_pass.Text = "0000";
            // 
            // pnl_dsc_settings
            // 
            this.pnl_dsc_settings.Controls.Add(this.lb_dsc_sett_pinarm_t);
            this.pnl_dsc_settings.Controls.Add(this.lb_dsc_sett_quickarm_t);
            this.pnl_dsc_settings.Controls.Add(this.rb_dsc_sett_pinarm);
            this.pnl_dsc_settings.Controls.Add(this.rb_dsc_sett_quickarm);
            this.pnl_dsc_settings.Location = new System.Drawing.Point(3, 24);
            this.pnl_dsc_settings.Name = "pnl_dsc_settings";
            this.pnl_dsc_settings.Size = new System.Drawing.Size(200, 276);
            this.pnl_dsc_settings.TabIndex = 11;
            this.pnl_dsc_settings.Visible = false;
            // 
            // lb_dsc_sett_pinarm_t
            // 
            this.lb_dsc_sett_pinarm_t.ForeColor = System.Drawing.Color.Gray;
            // Both description labels are grey, have fixed sizes and no AutoSize, so their long
            // text wraps inside 183 pixels under the radio button they describe.
            this.lb_dsc_sett_pinarm_t.Location = new System.Drawing.Point(9, 91);
            this.lb_dsc_sett_pinarm_t.Name = "lb_dsc_sett_pinarm_t";
            this.lb_dsc_sett_pinarm_t.Size = new System.Drawing.Size(183, 45);
            this.lb_dsc_sett_pinarm_t.TabIndex = 22;
            this.lb_dsc_sett_pinarm_t.Text = "User will be identified by user code, but system will select arming mode automati" +
    "cally by it\'s configuration";
            // 
            // lb_dsc_sett_quickarm_t
            // 
            this.lb_dsc_sett_quickarm_t.ForeColor = System.Drawing.Color.Gray;
            // This description fills y 25 to 71 under Quick arm, leaving a 3-pixel gap before the
            // User code button at 74.
            this.lb_dsc_sett_quickarm_t.Location = new System.Drawing.Point(9, 25);
            this.lb_dsc_sett_quickarm_t.Name = "lb_dsc_sett_quickarm_t";
            this.lb_dsc_sett_quickarm_t.Size = new System.Drawing.Size(183, 46);
            this.lb_dsc_sett_quickarm_t.TabIndex = 21;
            this.lb_dsc_sett_quickarm_t.Text = "Can choose \"Away\" or \"Stay\" arming modes, but user won\'t be identified";
            // 
            // rb_dsc_sett_pinarm
            // 
            this.rb_dsc_sett_pinarm.AutoSize = true;
            // Both radio buttons are direct children of pnl_dsc_settings, so they form a single
            // group in which checking one clears the other.
            this.rb_dsc_sett_pinarm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_dsc_sett_pinarm.Location = new System.Drawing.Point(9, 74);
            this.rb_dsc_sett_pinarm.Name = "rb_dsc_sett_pinarm";
            this.rb_dsc_sett_pinarm.Size = new System.Drawing.Size(117, 17);
            this.rb_dsc_sett_pinarm.TabIndex = 16;
            this.rb_dsc_sett_pinarm.Text = "\"User code\" arming";
            this.rb_dsc_sett_pinarm.UseVisualStyleBackColor = true;
            // 
            // rb_dsc_sett_quickarm
            // 
            this.rb_dsc_sett_quickarm.AutoSize = true;
            // Quick arm starts checked and is the only button in the group with a handler; because
            // checking User code clears Quick arm, CheckedChanged fires on both transitions, so a
            // user click on User code runs the handler with Checked now false, and the handler has
            // to read Checked to tell which way the choice went.
            this.rb_dsc_sett_quickarm.Checked = true;
            this.rb_dsc_sett_quickarm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_dsc_sett_quickarm.Location = new System.Drawing.Point(9, 8);
            this.rb_dsc_sett_quickarm.Name = "rb_dsc_sett_quickarm";
            this.rb_dsc_sett_quickarm.Size = new System.Drawing.Size(116, 17);
            this.rb_dsc_sett_quickarm.TabIndex = 15;
            this.rb_dsc_sett_quickarm.TabStop = true;
            this.rb_dsc_sett_quickarm.Text = "\"Quick arm\" arming";
            this.rb_dsc_sett_quickarm.UseVisualStyleBackColor = true;
            // Checked is set before this handler is attached, so the starting state does not call
            // it.
            this.rb_dsc_sett_quickarm.CheckedChanged += new System.EventHandler(this.rb_dsc_sett_quickarm_CheckedChanged);
            // 
            // btn_set_default
            // 
            this.btn_set_default.Enabled = false;
            this.btn_set_default.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Set defaults at x=476 and Write settings at x=802 share row y=597 along the bottom,
            // both 157 pixels wide.
            this.btn_set_default.Location = new System.Drawing.Point(476, 597);
            this.btn_set_default.Name = "btn_set_default";
            this.btn_set_default.Size = new System.Drawing.Size(157, 23);
            this.btn_set_default.TabIndex = 21;
            this.btn_set_default.Text = "Set defaults";
            this.btn_set_default.UseVisualStyleBackColor = true;
            this.btn_set_default.Click += new System.EventHandler(this.btn_set_default_Click);
            // 
            // gbx_tpl
            // 
            this.gbx_tpl.Controls.Add(this.btn_tpl_load);
            this.gbx_tpl.Controls.Add(this.btn_tpl_save);
            // The template group at (3,541) holds two 183-pixel buttons, save at y=22 and load at
            // y=47; TabStop false keeps the group box itself out of the tab order.
            this.gbx_tpl.Location = new System.Drawing.Point(3, 541);
            this.gbx_tpl.Name = "gbx_tpl";
            this.gbx_tpl.Size = new System.Drawing.Size(200, 80);
            this.gbx_tpl.TabIndex = 45;
            this.gbx_tpl.TabStop = false;
            this.gbx_tpl.Text = "Template";
            // 
            // btn_tpl_load
            // 
            this.btn_tpl_load.Enabled = false;
            this.btn_tpl_load.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tpl_load.Location = new System.Drawing.Point(9, 47);
            this.btn_tpl_load.Name = "btn_tpl_load";
            this.btn_tpl_load.Size = new System.Drawing.Size(183, 23);
            this.btn_tpl_load.TabIndex = 47;
            this.btn_tpl_load.Text = "Load settings from file";
            this.btn_tpl_load.UseVisualStyleBackColor = true;
            this.btn_tpl_load.Click += new System.EventHandler(this.btn_tpl_load_Click);
            // 
            // btn_tpl_save
            // 
            this.btn_tpl_save.Enabled = false;
            this.btn_tpl_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_tpl_save.Location = new System.Drawing.Point(9, 22);
            this.btn_tpl_save.Name = "btn_tpl_save";
            this.btn_tpl_save.Size = new System.Drawing.Size(183, 23);
            this.btn_tpl_save.TabIndex = 46;
            this.btn_tpl_save.Text = "Save settings to file";
            this.btn_tpl_save.UseVisualStyleBackColor = true;
            this.btn_tpl_save.Click += new System.EventHandler(this.btn_tpl_save_Click);
            // 
            // tmr_usb_scan
            // 
            this.tmr_usb_scan.Tick += new System.EventHandler(this.tmr_usb_scan_Tick);
            // 
            // tmr_test
            // 
            this.tmr_test.Enabled = true;
            // Enabled here with a 500 ms interval, it ticks twice a second once the message loop
            // runs and keeps going until it is stopped.
            this.tmr_test.Interval = 500;
            this.tmr_test.Tick += new System.EventHandler(this.tmr_test_Tick);
            // 
            // chb_show_inz
            // 
            this.chb_show_inz.AutoSize = true;
            // A hidden, captionless 12×11 check box; while Visible is false the user cannot click
            // it, so its CheckedChanged handler runs only when Checked is changed from code.
            this.chb_show_inz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_show_inz.Location = new System.Drawing.Point(191, 11);
            this.chb_show_inz.Name = "chb_show_inz";
            this.chb_show_inz.Size = new System.Drawing.Size(12, 11);
            this.chb_show_inz.TabIndex = 6;
            this.chb_show_inz.UseVisualStyleBackColor = true;
            this.chb_show_inz.Visible = false;
            this.chb_show_inz.CheckedChanged += new System.EventHandler(this.chb_show_inz_CheckedChanged);
            // 
            // lb_d_modem
            // 
            this.lb_d_modem.Location = new System.Drawing.Point(9, 47);
            // A fixed 194×28 area leaves room for about two wrapped lines of text; it starts as
            // "-".
            this.lb_d_modem.Name = "lb_d_modem";
            this.lb_d_modem.Size = new System.Drawing.Size(194, 28);
            this.lb_d_modem.TabIndex = 46;
            this.lb_d_modem.Text = "-";
            // 
            // lb_d_online
            // 
            this.lb_d_online.ForeColor = System.Drawing.Color.Red;
            // Starts as red "Offline", aligned to the top right of a 45-pixel box whose right edge
            // stays at 158+45=203; AutoSize is off, so text longer than the box wraps or is
            // clipped.
            this.lb_d_online.Location = new System.Drawing.Point(158, 9);
            this.lb_d_online.Name = "lb_d_online";
            this.lb_d_online.Size = new System.Drawing.Size(45, 13);
            this.lb_d_online.TabIndex = 47;
            this.lb_d_online.Text = "Offline";
            this.lb_d_online.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // link_logs
            // 
            this.link_logs.ActiveLinkColor = System.Drawing.Color.Black;
            // The link is drawn in the system ControlDark colour and turns black while it is being
            // clicked.
            this.link_logs.LinkColor = System.Drawing.SystemColors.ControlDark;
            this.link_logs.Location = new System.Drawing.Point(206, 602);
            this.link_logs.Name = "link_logs";
            this.link_logs.Size = new System.Drawing.Size(43, 18);
            this.link_logs.TabIndex = 48;
            this.link_logs.TabStop = true;
            this.link_logs.Text = "Logs";
            this.link_logs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_logs_LinkClicked);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            // Images in this list are held at 16×16 with 8-bit colour depth, and images of other
            // sizes are scaled to that size.
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tmr_usb_answ_to
            // 
            this.tmr_usb_answ_to.Interval = 7000;
            this.tmr_usb_answ_to.Tick += new System.EventHandler(this.tmr_usb_answ_to_Tick);
            // 
            // cbx_comm_mode
            // 
            this.cbx_comm_mode.BackColor = System.Drawing.SystemColors.Window;
            // DropDownList limits the choice to the three items, so SelectedIndex is 0 for
            // Wireless connection, 1 for USB - SERIAL adapter, 2 for USB, or -1 before anything is
            // chosen; no index is assigned here, so the handler does not run during this method.
            this.cbx_comm_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_comm_mode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbx_comm_mode.FormattingEnabled = true;
            this.cbx_comm_mode.Items.AddRange(new object[] {
            "Wireless connection",
            "USB - SERIAL adapter",
            "USB"});
            this.cbx_comm_mode.Location = new System.Drawing.Point(26, 128);
            this.cbx_comm_mode.Name = "cbx_comm_mode";
            this.cbx_comm_mode.Size = new System.Drawing.Size(157, 21);
            this.cbx_comm_mode.TabIndex = 49;
            this.cbx_comm_mode.SelectedIndexChanged += new System.EventHandler(this.cbx_comm_mode_SelectedIndexChanged);
            // 
            // cpb_rd
            // 
            this.cpb_rd.AnimationFunction = (WinFormAnimation.KnownAnimationFunctions)19;
            this.cpb_rd.AnimationSpeed = 1500;
            this.cpb_rd.BackColor = System.Drawing.Color.White;
            this.cpb_rd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.cpb_rd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cpb_rd.InnerColor = System.Drawing.Color.White;
            this.cpb_rd.InnerMargin = 2;
            this.cpb_rd.InnerWidth = -1;
            // A 100×100 ring at (459,231) with an orange progress colour (255,105,0), 5 pixels
            // wide, grey sub- and superscripts with empty text, and fonts using GdiCharSet 186,
            // the Windows Baltic character set; Style is Marquee with a starting Value of 75.
            this.cpb_rd.Location = new System.Drawing.Point(459, 231);
            this.cpb_rd.MarqueeAnimationSpeed = 1000;
            this.cpb_rd.Name = "cpb_rd";
            this.cpb_rd.OuterColor = System.Drawing.Color.White;
            this.cpb_rd.OuterMargin = -26;
            this.cpb_rd.OuterWidth = 26;
            this.cpb_rd.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(105)))), ((int)(((byte)(0)))));
            this.cpb_rd.ProgressWidth = 5;
            this.cpb_rd.SecondaryFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.cpb_rd.Size = new System.Drawing.Size(100, 100);
            this.cpb_rd.StartAngle = 90;
            this.cpb_rd.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.cpb_rd.SubscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.cpb_rd.SubscriptMargin = new System.Windows.Forms.Padding(10, -35, 0, 0);
            this.cpb_rd.SubscriptText = "";
            this.cpb_rd.SuperscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.cpb_rd.SuperscriptMargin = new System.Windows.Forms.Padding(10, 35, 0, 0);
            this.cpb_rd.SuperscriptText = "";
            this.cpb_rd.TabIndex = 50;
            this.cpb_rd.TextMargin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.cpb_rd.Value = 75;
            // 
            // pnl_cp_sel
            // 
            this.pnl_cp_sel.Controls.Add(this.pnl_dsc_settings);
            // pnl_dsc_settings is added first and pnl_pdx_settings last, so in the shared slot at
            // (3,24) the DSC panel lies above the Paradox panel; cbx_cp_type is added before
            // comboBox1 at the same point (110,3), so it is drawn on top of it.
            this.pnl_cp_sel.Controls.Add(this.lb_cp_type_t);
            this.pnl_cp_sel.Controls.Add(this.cbx_cp_type);
            this.pnl_cp_sel.Controls.Add(this.label6);
            this.pnl_cp_sel.Controls.Add(this.comboBox1);
            this.pnl_cp_sel.Controls.Add(this.pnl_pdx_settings);
            this.pnl_cp_sel.Location = new System.Drawing.Point(2, 236);
            this.pnl_cp_sel.Name = "pnl_cp_sel";
            this.pnl_cp_sel.Size = new System.Drawing.Size(205, 302);
            this.pnl_cp_sel.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Operation mode:";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "LANLENIX",
            "DSC",
            "PARADOX",
            "OTHER"});
            this.comboBox1.Location = new System.Drawing.Point(110, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(85, 21);
            this.comboBox1.TabIndex = 11;
            // comboBox1 uses the same handler as cbx_cp_type, so that handler runs for changes in
            // either list and gets the list that changed as sender.
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.cbx_cp_type_SelectedIndexChanged);
            // 
            // usb
            // 
            this.usb.ProductId = 17234;
            this.usb.VendorId = 19282;
            this.usb.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_OnSpecifiedDeviceArrived);
            this.usb.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usb_OnSpecifiedDeviceRemoved);
            this.usb.OnDeviceArrived += new System.EventHandler(this.usb_OnDeviceArrived);
            this.usb.OnDeviceRemoved += new System.EventHandler(this.usb_OnDeviceRemoved);
            // OnDataRecieved is the one event here that uses the library's own
            // DataRecievedEventHandler delegate instead of plain EventHandler, so its handler has
            // that delegate's signature.
            this.usb.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usb_OnDataRecieved);
            this.usb.OnDataSend += new System.EventHandler(this.usb_OnDataSend);
            // 
            // usb_wlanp
            // 
            this.usb_wlanp.ProductId = 18500;
            // The second watcher repeats the same six subscriptions with its own ID pair and its
            // own handlers, whose names carry the _wlanp suffix.
            this.usb_wlanp.VendorId = 27506;
            this.usb_wlanp.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_wlanp_OnSpecifiedDeviceArrived);
            this.usb_wlanp.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usb_wlanp_OnSpecifiedDeviceRemoved);
            this.usb_wlanp.OnDeviceArrived += new System.EventHandler(this.usb_wlanp_OnDeviceArrived);
            this.usb_wlanp.OnDeviceRemoved += new System.EventHandler(this.usb_wlanp_OnDeviceRemoved);
            this.usb_wlanp.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usb_wlanp_OnDataRecieved);
            this.usb_wlanp.OnDataSend += new System.EventHandler(this.usb_wlanp_OnDataSend);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            // The 974×632 client area sits inside a 990×671 outer size; minimum and maximum are
            // both 990×671, so dragging the edges cannot resize the window.
            this.ClientSize = new System.Drawing.Size(974, 632);
            this.Controls.Add(this.pnl_cp_sel);
            this.Controls.Add(this.cbx_comm_mode);
            this.Controls.Add(this.link_logs);
            this.Controls.Add(this.lb_d_online);
            this.Controls.Add(this.lb_d_modem);
            this.Controls.Add(this.chb_show_inz);
            this.Controls.Add(this.gbx_tpl);
            this.Controls.Add(this.btn_set_default);
            this.Controls.Add(this.lb_conn_meth_t);
            this.Controls.Add(this.lb_status);
            this.Controls.Add(this.pnl_wifi);
            this.Controls.Add(this.pnl_rs);
            this.Controls.Add(this.pb_rw);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_rd);
            this.Controls.Add(this.lb_d_sn);
            this.Controls.Add(this.lb_d_dev);
            this.Controls.Add(this.tc_main);
            this.Controls.Add(this.cpb_rd);
            // The icon comes from the form's resources under the key $this.Icon; a null result
            // would leave the window with the default icon.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            // KeyPreview makes the form receive key events before the focused control does, so
            // Form1_KeyUp runs for key releases anywhere in the window.
            this.KeyPreview = true;
            // StartPosition is not set here, so it keeps its default WindowsDefaultLocation and
            // Windows picks where the window opens; this Location only takes effect if
            // StartPosition is Manual.
            this.Location = new System.Drawing.Point(881, 671);
            this.MaximumSize = new System.Drawing.Size(990, 671);
            this.MinimumSize = new System.Drawing.Size(990, 671);
            this.Name = "Form1";
            this.Text = "WLAN Loader";
            // Load runs once, just before the form is first shown, and FormClosing can stop the
            // close by setting e.Cancel in its handler.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            // Each container gets ResumeLayout(false), which turns layout back on without running
            // it, usually followed by PerformLayout, which runs one pass right away; the form
            // itself is resumed last, so its pass runs after every container above has resumed.
            this.tc_main.ResumeLayout(false);
            this.tp_wifi.ResumeLayout(false);
            this.gbx_wifi_scan.ResumeLayout(false);
            this.gbx_wifi_scan.PerformLayout();
            this.gbx_wifi.ResumeLayout(false);
            this.gbx_wifi.PerformLayout();
            this.tp_ip.ResumeLayout(false);
            this.tp_ip.PerformLayout();
            this.gbx_dns.ResumeLayout(false);
            this.gbx_dns.PerformLayout();
            this.gbx_ip.ResumeLayout(false);
            this.gbx_ip.PerformLayout();
            this.tp_cms.ResumeLayout(false);
            this.tp_cms.PerformLayout();
            this.gbx_cid_f.ResumeLayout(false);
            this.gbx_cid_f.PerformLayout();
            this.gbx_r_hb.ResumeLayout(false);
            this.gbx_r_hb.PerformLayout();
            this.gbx_r_ch2.ResumeLayout(false);
            this.gbx_r_ch2.PerformLayout();
            this.gbx_r_ch1.ResumeLayout(false);
            this.gbx_r_ch1.PerformLayout();
            this.tp_as.ResumeLayout(false);
            this.gbx_as.ResumeLayout(false);
            this.gbx_as.PerformLayout();
            this.tp_remote.ResumeLayout(false);
            this.tp_remote.PerformLayout();
            this.gb_rs.ResumeLayout(false);
            this.gb_rs.PerformLayout();
            this.tp_io.ResumeLayout(false);
            this.tp_io.PerformLayout();
            this.tp_names.ResumeLayout(false);
            this.tp_names.PerformLayout();
            this.tp_test_auto.ResumeLayout(false);
            this.gbx_gamyba.ResumeLayout(false);
            this.gbx_gamyba.PerformLayout();
            this.tp_test.ResumeLayout(false);
            this.tp_test.PerformLayout();
            this.tp_log.ResumeLayout(false);
            this.tp_log.PerformLayout();
            // tc_main, tp_wifi, tp_as, tp_test_auto, tabControl1, pnl_wifi and gbx_tpl get
            // ResumeLayout(false) with no PerformLayout after it, so no pass is forced for them at
            // this point.
            this.tabControl1.ResumeLayout(false);
            this.tp_log_rep.ResumeLayout(false);
            this.tp_log_rep.PerformLayout();
            this.gbx_log_ch4.ResumeLayout(false);
            this.gbx_log_ch4.PerformLayout();
            this.gbx_log_ch3.ResumeLayout(false);
            this.gbx_log_ch3.PerformLayout();
            this.gbx_log_ch2.ResumeLayout(false);
            this.gbx_log_ch2.PerformLayout();
            this.gbx_log_ch1.ResumeLayout(false);
            this.gbx_log_ch1.PerformLayout();
            this.tp_log_modem.ResumeLayout(false);
            this.tp_log_modem.PerformLayout();
            this.gbx_log_ss2.ResumeLayout(false);
            this.gbx_log_ss2.PerformLayout();
            this.gbx_log_s4.ResumeLayout(false);
            this.gbx_log_s4.PerformLayout();
            this.gbx_log_s3.ResumeLayout(false);
            this.gbx_log_s3.PerformLayout();
            this.gbx_log_ctrl.ResumeLayout(false);
            this.gbx_log_ctrl.PerformLayout();
            this.gbx_log_stat.ResumeLayout(false);
            this.gbx_log_stat.PerformLayout();
            this.gbx_log_s1.ResumeLayout(false);
            this.gbx_log_s1.PerformLayout();
            this.gbx_log_s2.ResumeLayout(false);
            this.gbx_log_s2.PerformLayout();
            this.gbx_log_ss.ResumeLayout(false);
            this.gbx_log_ss.PerformLayout();
            // The modem upgrade page is resumed here, with a layout pass over its twelve children.
            this.tp_modem_upg.ResumeLayout(false);
            this.tp_modem_upg.PerformLayout();
            this.pnl_rs.ResumeLayout(false);
            this.pnl_rs.PerformLayout();
            this.pnl_wifi.ResumeLayout(false);
            this.pnl_pdx_settings.ResumeLayout(false);
            this.pnl_pdx_settings.PerformLayout();
            this.pnl_dsc_settings.ResumeLayout(false);
            this.pnl_dsc_settings.PerformLayout();
            this.gbx_tpl.ResumeLayout(false);
            this.pnl_cp_sel.ResumeLayout(false);
            this.pnl_cp_sel.PerformLayout();
            // The form is resumed last, and its PerformLayout arranges the form's direct children
            // with their final sizes and positions.
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
