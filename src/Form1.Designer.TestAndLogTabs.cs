/*
 * Sets the starting position, size, caption, style and tab order of the remaining test-tab
 * controls, then builds the log tab as a tree of nested containers. The log tab holds tabControl1,
 * whose two pages hold group boxes, and those boxes hold small coloured panels, each with a
 * caption label. Click and CheckedChanged events are attached to Form1 methods with the
 * EventHandler signature, and those methods must exist for the partial class to compile. Each
 * statement sets a property through a field, so every field must already hold a control instance;
 * a null field throws NullReferenceException on its first use. All texts and colours set here are
 * only starting values, and the form shows them until other code replaces them.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;

namespace WL800_Loader
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Lays out the rest of the test tab and the log tab.
    /// </summary>
    private void InitializeTestAndLogTabs()
    {
      // Placed directly under rtb_test_auto_devinfo with the same left edge (427) and width (310).
      // The text box spans y 422 to 510 (422 + 88), which leaves a 24 px gap above this button at
      // 534. Moving one of the two means moving the other to keep them aligned.
      this.btn_test_auto_devinfo.Location = new System.Drawing.Point(427, 534);
      this.btn_test_auto_devinfo.Name = "btn_test_auto_devinfo";
      this.btn_test_auto_devinfo.Size = new System.Drawing.Size(310, 23);
      this.btn_test_auto_devinfo.TabIndex = 74;
      this.btn_test_auto_devinfo.Text = "Lipdukas (vykdyti gvsprintC.exe)";
      this.btn_test_auto_devinfo.UseVisualStyleBackColor = true;
      // Each click runs btn_test_auto_devinfo_Click on this form. If that method is renamed
      // without updating this line, the build fails. A second += on the same event anywhere would
      // make the handler run twice per click.
      this.btn_test_auto_devinfo.Click += new System.EventHandler(this.btn_test_auto_devinfo_Click);
      // 
      // rtb_test_auto_devinfo
      // 
      this.rtb_test_auto_devinfo.BackColor = System.Drawing.Color.WhiteSmoke;
      this.rtb_test_auto_devinfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
      // 9.75 is measured in typographic points because of GraphicsUnit.Point, so the pixel height
      // changes with screen DPI. The byte cast is the GdiCharSet argument of the Font constructor.
      // No other control here sets Font, so the rest inherit their parent's font through the
      // ambient Font property.
      this.rtb_test_auto_devinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
      this.rtb_test_auto_devinfo.Location = new System.Drawing.Point(427, 422);
      this.rtb_test_auto_devinfo.Name = "rtb_test_auto_devinfo";
      this.rtb_test_auto_devinfo.Size = new System.Drawing.Size(310, 88);
      this.rtb_test_auto_devinfo.TabIndex = 73;
      this.rtb_test_auto_devinfo.Text = "";
      // 
      // btn_tst_com_close
      // 
      this.btn_tst_com_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Close shares the 459 row with Open at x 133. The x of 204 is 133 + 65 (button width) + 6
      // (gap), the same step used by the AP pair and the CR2 On/Off columns.
      this.btn_tst_com_close.Location = new System.Drawing.Point(204, 459);
      this.btn_tst_com_close.Name = "btn_tst_com_close";
      this.btn_tst_com_close.Size = new System.Drawing.Size(65, 22);
      this.btn_tst_com_close.TabIndex = 71;
      this.btn_tst_com_close.Text = "Close";
      this.btn_tst_com_close.UseVisualStyleBackColor = true;
      // Close and Open each have their own handler. Which COM action runs depends only on the
      // method named here, not on the button text.
      this.btn_tst_com_close.Click += new System.EventHandler(this.btn_tst_com_close_Click);
      // 
      // lb_tst_t_com
      // 
      this.lb_tst_t_com.AutoSize = true;
      // The buttons in this row start at y 459 and are 22 px tall. Placing the 13 px label at 464
      // (459 + 5) sets it about half the leftover height, (22 - 13) / 2 = 4.5, below the button
      // top, so the text lines up with the button captions.
      this.lb_tst_t_com.Location = new System.Drawing.Point(12, 464);
      this.lb_tst_t_com.Name = "lb_tst_t_com";
      this.lb_tst_t_com.Size = new System.Drawing.Size(34, 13);
      this.lb_tst_t_com.TabIndex = 70;
      this.lb_tst_t_com.Text = "COM:";
      // 
      // btn_tst_com_open
      // 
      this.btn_tst_com_open.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Open sits at x 133 and Close at x 204, so Open comes first when reading left to right.
      // TabIndex 69 and 71 also visit it before Close, with the COM label (70) between them in the
      // numbering.
      this.btn_tst_com_open.Location = new System.Drawing.Point(133, 459);
      this.btn_tst_com_open.Name = "btn_tst_com_open";
      this.btn_tst_com_open.Size = new System.Drawing.Size(65, 22);
      this.btn_tst_com_open.TabIndex = 69;
      this.btn_tst_com_open.Text = "Open";
      this.btn_tst_com_open.UseVisualStyleBackColor = true;
      // Runs btn_tst_com_open_Click. Because the COM open and close actions live on two buttons,
      // neither button shows the port state by itself.
      this.btn_tst_com_open.Click += new System.EventHandler(this.btn_tst_com_open_Click);
      // 
      // btn_tst_cr2_out_deg_off
      // 
      this.btn_tst_cr2_out_deg_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The Off column sits at x 558, which is 71 px right of the On column at 487 (65 px button
      // plus 6 px gap). Each Off button shares its y with the On button of the same suffix, so
      // this one pairs with btn_tst_cr2_out_deg at y 386.
      this.btn_tst_cr2_out_deg_off.Location = new System.Drawing.Point(558, 386);
      this.btn_tst_cr2_out_deg_off.Name = "btn_tst_cr2_out_deg_off";
      this.btn_tst_cr2_out_deg_off.Size = new System.Drawing.Size(65, 23);
      // Off buttons take TabIndex 63 to 68 and On buttons 57 to 62. Among siblings, Tab therefore
      // visits every On button before any Off button. For example, from btn_tst_cr2_out_dur (57)
      // the next stop is btn_tst_cr2_out_gam (58), not its Off partner (63).
      this.btn_tst_cr2_out_deg_off.TabIndex = 68;
      this.btn_tst_cr2_out_deg_off.Text = "Off";
      this.btn_tst_cr2_out_deg_off.UseVisualStyleBackColor = true;
      // Each Off button has its own handler, named after the output it belongs to. The shared
      // caption "Off" tells a user nothing about which output it controls; only the position and
      // the handler do.
      this.btn_tst_cr2_out_deg_off.Click += new System.EventHandler(this.btn_tst_cr2_out_deg_off_Click);
      // 
      // btn_tst_cr2_out_bag_off
      // 
      this.btn_tst_cr2_out_bag_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Rows in the On/Off columns step by 24 px: 226, 250, 274, 298 and 322. The deg pair then
      // jumps to 386, which leaves space for lb_tst_cr2_volt at y 351 between bag and deg.
      this.btn_tst_cr2_out_bag_off.Location = new System.Drawing.Point(558, 322);
      this.btn_tst_cr2_out_bag_off.Name = "btn_tst_cr2_out_bag_off";
      this.btn_tst_cr2_out_bag_off.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_bag_off.TabIndex = 67;
      this.btn_tst_cr2_out_bag_off.Text = "Off";
      this.btn_tst_cr2_out_bag_off.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_bag_off_Click. Keep it paired with btn_tst_cr2_out_bag_Click so that
      // a row's two buttons act on the same output.
      this.btn_tst_cr2_out_bag_off.Click += new System.EventHandler(this.btn_tst_cr2_out_bag_off_Click);
      // 
      // btn_tst_cr2_out_komf_off
      // 
      this.btn_tst_cr2_out_komf_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_tst_cr2_out_komf_off.Location = new System.Drawing.Point(558, 298);
      this.btn_tst_cr2_out_komf_off.Name = "btn_tst_cr2_out_komf_off";
      this.btn_tst_cr2_out_komf_off.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_komf_off.TabIndex = 66;
      this.btn_tst_cr2_out_komf_off.Text = "Off";
      this.btn_tst_cr2_out_komf_off.UseVisualStyleBackColor = true;
      // The komf Off button is attached to its own handler. A button removed from this list of +=
      // lines would still be drawn, but clicking it would do nothing.
      this.btn_tst_cr2_out_komf_off.Click += new System.EventHandler(this.btn_tst_cr2_out_komf_off_Click);
      // 
      // button4
      // 
      this.button4.Enabled = false;
      this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button4.Location = new System.Drawing.Point(558, 274);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(65, 23);
      this.button4.TabIndex = 65;
      this.button4.Text = "Off";
      this.button4.UseVisualStyleBackColor = true;
      // 
      // btn_tst_cr2_out_gam_off
      // 
      this.btn_tst_cr2_out_gam_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The gam Off button is at y 250, 24 px below the dur row at 226, with the same x of 558 as
      // every other Off button.
      this.btn_tst_cr2_out_gam_off.Location = new System.Drawing.Point(558, 250);
      this.btn_tst_cr2_out_gam_off.Name = "btn_tst_cr2_out_gam_off";
      this.btn_tst_cr2_out_gam_off.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_gam_off.TabIndex = 64;
      this.btn_tst_cr2_out_gam_off.Text = "Off";
      this.btn_tst_cr2_out_gam_off.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_gam_off_Click on each click. The handler receives the button itself
      // as sender.
      this.btn_tst_cr2_out_gam_off.Click += new System.EventHandler(this.btn_tst_cr2_out_gam_off_Click);
      // 
      // btn_tst_cr2_out_dur_off
      // 
      this.btn_tst_cr2_out_dur_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The dur Off button opens the column at y 226, level with btn_tst_cr2_out_dur, the first On
      // button.
      this.btn_tst_cr2_out_dur_off.Location = new System.Drawing.Point(558, 226);
      this.btn_tst_cr2_out_dur_off.Name = "btn_tst_cr2_out_dur_off";
      this.btn_tst_cr2_out_dur_off.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_dur_off.TabIndex = 63;
      this.btn_tst_cr2_out_dur_off.Text = "Off";
      this.btn_tst_cr2_out_dur_off.UseVisualStyleBackColor = true;
      // The dur Off handler is attached last among the Off buttons here, but attach order has no
      // effect because each button has its own Click event.
      this.btn_tst_cr2_out_dur_off.Click += new System.EventHandler(this.btn_tst_cr2_out_dur_off_Click);
      // 
      // btn_tst_cr2_out_deg
      // 
      this.btn_tst_cr2_out_deg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The deg On button sits at y 386, below the voltage label row at 351, and ends at y 409
      // (386 + 23).
      this.btn_tst_cr2_out_deg.Location = new System.Drawing.Point(487, 386);
      this.btn_tst_cr2_out_deg.Name = "btn_tst_cr2_out_deg";
      this.btn_tst_cr2_out_deg.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_deg.TabIndex = 62;
      this.btn_tst_cr2_out_deg.Text = "On";
      this.btn_tst_cr2_out_deg.UseVisualStyleBackColor = true;
      // The caption "On" is shared by every button in this column, so the handler named here is
      // what ties this button to the deg output.
      this.btn_tst_cr2_out_deg.Click += new System.EventHandler(this.btn_tst_cr2_out_deg_Click);
      // 
      // btn_tst_cr2_out_bag
      // 
      this.btn_tst_cr2_out_bag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The bag On button is at y 322, the last of the evenly spaced 24 px rows before the gap for
      // the voltage readout.
      this.btn_tst_cr2_out_bag.Location = new System.Drawing.Point(487, 322);
      this.btn_tst_cr2_out_bag.Name = "btn_tst_cr2_out_bag";
      this.btn_tst_cr2_out_bag.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_bag.TabIndex = 61;
      this.btn_tst_cr2_out_bag.Text = "On";
      this.btn_tst_cr2_out_bag.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_bag_Click.
      this.btn_tst_cr2_out_bag.Click += new System.EventHandler(this.btn_tst_cr2_out_bag_Click);
      // 
      // btn_tst_cr2_out_komf
      // 
      this.btn_tst_cr2_out_komf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The komf On button is at y 298, level with btn_tst_cr2_out_komf_off at x 558.
      this.btn_tst_cr2_out_komf.Location = new System.Drawing.Point(487, 298);
      this.btn_tst_cr2_out_komf.Name = "btn_tst_cr2_out_komf";
      this.btn_tst_cr2_out_komf.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_komf.TabIndex = 60;
      this.btn_tst_cr2_out_komf.Text = "On";
      this.btn_tst_cr2_out_komf.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_komf_Click.
      this.btn_tst_cr2_out_komf.Click += new System.EventHandler(this.btn_tst_cr2_out_komf_Click);
      // 
      // button5
      // 
      this.button5.Enabled = false;
      this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button5.Location = new System.Drawing.Point(487, 274);
      this.button5.Name = "button5";
      this.button5.Size = new System.Drawing.Size(65, 23);
      this.button5.TabIndex = 59;
      this.button5.Text = "On";
      this.button5.UseVisualStyleBackColor = true;
      // 
      // btn_tst_cr2_out_gam
      // 
      this.btn_tst_cr2_out_gam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The gam On button is in the second row of the column. Its TabIndex of 58 makes it the
      // second On button reached by Tab.
      this.btn_tst_cr2_out_gam.Location = new System.Drawing.Point(487, 250);
      this.btn_tst_cr2_out_gam.Name = "btn_tst_cr2_out_gam";
      this.btn_tst_cr2_out_gam.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_gam.TabIndex = 58;
      this.btn_tst_cr2_out_gam.Text = "On";
      this.btn_tst_cr2_out_gam.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_gam_Click.
      this.btn_tst_cr2_out_gam.Click += new System.EventHandler(this.btn_tst_cr2_out_gam_Click);
      // 
      // btn_tst_cr2_out_dur
      // 
      this.btn_tst_cr2_out_dur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The dur On button takes the lowest TabIndex (57) of the On/Off grid, so Tab enters the
      // grid here.
      this.btn_tst_cr2_out_dur.Location = new System.Drawing.Point(487, 226);
      this.btn_tst_cr2_out_dur.Name = "btn_tst_cr2_out_dur";
      this.btn_tst_cr2_out_dur.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_cr2_out_dur.TabIndex = 57;
      this.btn_tst_cr2_out_dur.Text = "On";
      this.btn_tst_cr2_out_dur.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_out_dur_Click.
      this.btn_tst_cr2_out_dur.Click += new System.EventHandler(this.btn_tst_cr2_out_dur_Click);
      // 
      // lb_tst_cr2_volt
      // 
      this.lb_tst_cr2_volt.AutoSize = true;
      this.lb_tst_cr2_volt.Location = new System.Drawing.Point(484, 351);
      this.lb_tst_cr2_volt.Name = "lb_tst_cr2_volt";
      this.lb_tst_cr2_volt.Size = new System.Drawing.Size(10, 13);
      this.lb_tst_cr2_volt.TabIndex = 56;
      // "-" is a placeholder shown until a value is written. With AutoSize on, the label's width
      // follows whatever text replaces it and grows to the right from x 484.
      this.lb_tst_cr2_volt.Text = "-";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      // A disabled label draws its text greyed. This one sits at y 207, just above the first
      // On/Off row at 226, and keeps the same 24 px spacing as the lock row at 183.
      this.label4.Enabled = false;
      this.label4.Location = new System.Drawing.Point(484, 207);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(10, 13);
      this.label4.TabIndex = 55;
      this.label4.Text = "-";
      // 
      // lb_tst_cr2_in_lock
      // 
      this.lb_tst_cr2_in_lock.AutoSize = true;
      // The lock and unlock read-outs follow the 24 px rows: unlock at 159, lock at 183, then
      // label4 at 207.
      this.lb_tst_cr2_in_lock.Location = new System.Drawing.Point(484, 183);
      this.lb_tst_cr2_in_lock.Name = "lb_tst_cr2_in_lock";
      this.lb_tst_cr2_in_lock.Size = new System.Drawing.Size(10, 13);
      this.lb_tst_cr2_in_lock.TabIndex = 54;
      // Starts as "-" like the other CR2 read-outs. Code that compares this label's text against a
      // reading must allow for that placeholder.
      this.lb_tst_cr2_in_lock.Text = "-";
      // 
      // lb_tst_cr2_in_unl
      // 
      this.lb_tst_cr2_in_unl.AutoSize = true;
      this.lb_tst_cr2_in_unl.Location = new System.Drawing.Point(484, 159);
      this.lb_tst_cr2_in_unl.Name = "lb_tst_cr2_in_unl";
      this.lb_tst_cr2_in_unl.Size = new System.Drawing.Size(10, 13);
      this.lb_tst_cr2_in_unl.TabIndex = 53;
      this.lb_tst_cr2_in_unl.Text = "-";
      // 
      // lb_tst_cr2_name
      // 
      this.lb_tst_cr2_name.AutoSize = true;
      // The top read-out of the CR2 column is at y 21, level with the start-auto button in the
      // left column.
      this.lb_tst_cr2_name.Location = new System.Drawing.Point(484, 21);
      this.lb_tst_cr2_name.Name = "lb_tst_cr2_name";
      this.lb_tst_cr2_name.Size = new System.Drawing.Size(10, 13);
      this.lb_tst_cr2_name.TabIndex = 52;
      this.lb_tst_cr2_name.Text = "-";
      // 
      // pnl_tst_cr2_off
      // 
      this.pnl_tst_cr2_off.BackColor = System.Drawing.Color.WhiteSmoke;
      this.pnl_tst_cr2_off.Location = new System.Drawing.Point(487, 116);
      this.pnl_tst_cr2_off.Name = "pnl_tst_cr2_off";
      this.pnl_tst_cr2_off.Size = new System.Drawing.Size(160, 5);
      this.pnl_tst_cr2_off.TabIndex = 51;
      // 
      // pnl_tst_cr2_on
      // 
      this.pnl_tst_cr2_on.BackColor = System.Drawing.Color.WhiteSmoke;
      // Strip under btn_tst_cr2_start: 53 + 23 = 76, plus 3 px gives 79. The same 3 px offset
      // holds for each start or stop strip in this method.
      this.pnl_tst_cr2_on.Location = new System.Drawing.Point(487, 79);
      this.pnl_tst_cr2_on.Name = "pnl_tst_cr2_on";
      this.pnl_tst_cr2_on.Size = new System.Drawing.Size(160, 5);
      this.pnl_tst_cr2_on.TabIndex = 50;
      // 
      // btn_tst_cr2_stop
      // 
      this.btn_tst_cr2_stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Stop test sits 37 px below Start test (53 to 90). Those 37 px hold the 23 px button, the 3
      // px gap, the 5 px strip and 6 px of space.
      this.btn_tst_cr2_stop.Location = new System.Drawing.Point(487, 90);
      this.btn_tst_cr2_stop.Name = "btn_tst_cr2_stop";
      this.btn_tst_cr2_stop.Size = new System.Drawing.Size(160, 23);
      this.btn_tst_cr2_stop.TabIndex = 49;
      this.btn_tst_cr2_stop.Text = "Stop test";
      this.btn_tst_cr2_stop.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_stop_Click. Start and stop have separate handlers, so which of them runs
      // depends only on which button is clicked.
      this.btn_tst_cr2_stop.Click += new System.EventHandler(this.btn_tst_cr2_stop_Click);
      // 
      // btn_tst_cr2_start
      // 
      this.btn_tst_cr2_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The top button of the CR2 column lines up with btn_tst_start_manual at y 53 in the left
      // column, one row below btn_tst_start_auto.
      this.btn_tst_cr2_start.Location = new System.Drawing.Point(487, 53);
      this.btn_tst_cr2_start.Name = "btn_tst_cr2_start";
      this.btn_tst_cr2_start.Size = new System.Drawing.Size(160, 23);
      this.btn_tst_cr2_start.TabIndex = 48;
      this.btn_tst_cr2_start.Text = "Start test";
      this.btn_tst_cr2_start.UseVisualStyleBackColor = true;
      // Runs btn_tst_cr2_start_Click.
      this.btn_tst_cr2_start.Click += new System.EventHandler(this.btn_tst_cr2_start_Click);
      // 
      // btn_tst_ap_off
      // 
      this.btn_tst_ap_off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The AP row at 435 sits 24 px above the COM row at 459 and reuses the same x columns, 133
      // and 204, for its two buttons.
      this.btn_tst_ap_off.Location = new System.Drawing.Point(204, 435);
      this.btn_tst_ap_off.Name = "btn_tst_ap_off";
      this.btn_tst_ap_off.Size = new System.Drawing.Size(65, 22);
      this.btn_tst_ap_off.TabIndex = 47;
      this.btn_tst_ap_off.Text = "Turn OFF";
      this.btn_tst_ap_off.UseVisualStyleBackColor = true;
      // Runs btn_tst_ap_off_Click.
      this.btn_tst_ap_off.Click += new System.EventHandler(this.btn_tst_ap_off_Click);
      // 
      // lb_tst_t_ap
      // 
      this.lb_tst_t_ap.AutoSize = true;
      // The AP caption is at 435 + 5 = 440, the same 5 px offset used for the COM caption below
      // it.
      this.lb_tst_t_ap.Location = new System.Drawing.Point(12, 440);
      this.lb_tst_t_ap.Name = "lb_tst_t_ap";
      this.lb_tst_t_ap.Size = new System.Drawing.Size(53, 13);
      this.lb_tst_t_ap.TabIndex = 46;
      this.lb_tst_t_ap.Text = "AP mode:";
      // 
      // btn_tst_ap_on
      // 
      this.btn_tst_ap_on.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Turn ON comes before Turn OFF in TabIndex order (45 before 47), with the AP caption (46)
      // numbered between them.
      this.btn_tst_ap_on.Location = new System.Drawing.Point(133, 435);
      this.btn_tst_ap_on.Name = "btn_tst_ap_on";
      this.btn_tst_ap_on.Size = new System.Drawing.Size(65, 22);
      this.btn_tst_ap_on.TabIndex = 45;
      this.btn_tst_ap_on.Text = "Turn ON";
      this.btn_tst_ap_on.UseVisualStyleBackColor = true;
      // Runs btn_tst_ap_on_Click.
      this.btn_tst_ap_on.Click += new System.EventHandler(this.btn_tst_ap_on_Click);
      // 
      // pnl_tst_off
      // 
      this.pnl_tst_off.BackColor = System.Drawing.Color.WhiteSmoke;
      // The left column mirrors the CR2 column. Three 160 x 5 strips at x 15 each sit 3 px below a
      // button: 16 + 23 + 3 = 42, 53 + 23 + 3 = 79 and 90 + 23 + 3 = 116.
      this.pnl_tst_off.Location = new System.Drawing.Point(15, 116);
      this.pnl_tst_off.Name = "pnl_tst_off";
      this.pnl_tst_off.Size = new System.Drawing.Size(160, 5);
      // Several panels here share TabIndex 34, 51 or 50. When siblings tie, WinForms orders them
      // by their position in the parent's Controls collection. Plain panels take no focus, so the
      // tie matters only if one of them is made focusable.
      this.pnl_tst_off.TabIndex = 34;
      // 
      // pnl_tst_on_manual
      // 
      this.pnl_tst_on_manual.BackColor = System.Drawing.Color.WhiteSmoke;
      // Strip under btn_tst_start_manual. Like the other two strips in the column, it starts in
      // WhiteSmoke.
      this.pnl_tst_on_manual.Location = new System.Drawing.Point(15, 79);
      this.pnl_tst_on_manual.Name = "pnl_tst_on_manual";
      this.pnl_tst_on_manual.Size = new System.Drawing.Size(160, 5);
      this.pnl_tst_on_manual.TabIndex = 33;
      // 
      // pnl_tst_on_auto
      // 
      this.pnl_tst_on_auto.BackColor = System.Drawing.Color.WhiteSmoke;
      // Strip under btn_tst_start_auto, the top button of the column. It matches the button's
      // width of 160.
      this.pnl_tst_on_auto.Location = new System.Drawing.Point(15, 42);
      this.pnl_tst_on_auto.Name = "pnl_tst_on_auto";
      this.pnl_tst_on_auto.Size = new System.Drawing.Size(160, 5);
      this.pnl_tst_on_auto.TabIndex = 32;
      // 
      // btn_tst_vltcal2
      // 
      this.btn_tst_vltcal2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Each calibration row pairs a 51 px text box at x 33 (ending at 84) with a button at x 90,
      // a 6 px gap. Each button is 2 px higher than its box: 405 against 407.
      this.btn_tst_vltcal2.Location = new System.Drawing.Point(90, 405);
      this.btn_tst_vltcal2.Name = "btn_tst_vltcal2";
      this.btn_tst_vltcal2.Size = new System.Drawing.Size(108, 22);
      this.btn_tst_vltcal2.TabIndex = 44;
      this.btn_tst_vltcal2.Text = "Calibrate 2nd step";
      this.btn_tst_vltcal2.UseVisualStyleBackColor = true;
      // Runs btn_tst_vltcal2_Click.
      this.btn_tst_vltcal2.Click += new System.EventHandler(this.btn_tst_vltcal2_Click);
      // 
      // btn_tst_vltcal1
      // 
      this.btn_tst_vltcal1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Calibrate 1st step sits one row above the second step. The three rows are 19 px apart:
      // 367, 386 and 405.
      this.btn_tst_vltcal1.Location = new System.Drawing.Point(90, 386);
      this.btn_tst_vltcal1.Name = "btn_tst_vltcal1";
      this.btn_tst_vltcal1.Size = new System.Drawing.Size(108, 22);
      this.btn_tst_vltcal1.TabIndex = 43;
      this.btn_tst_vltcal1.Text = "Calibrate 1st step";
      this.btn_tst_vltcal1.UseVisualStyleBackColor = true;
      // Runs btn_tst_vltcal1_Click.
      this.btn_tst_vltcal1.Click += new System.EventHandler(this.btn_tst_vltcal1_Click);
      // 
      // btn_tst_vltcal
      // 
      this.btn_tst_vltcal.Enabled = false;
      this.btn_tst_vltcal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_tst_vltcal.Location = new System.Drawing.Point(90, 367);
      this.btn_tst_vltcal.Name = "btn_tst_vltcal";
      this.btn_tst_vltcal.Size = new System.Drawing.Size(108, 22);
      this.btn_tst_vltcal.TabIndex = 42;
      this.btn_tst_vltcal.Text = "Calibrate one step";
      this.btn_tst_vltcal.UseVisualStyleBackColor = true;
      // Runs btn_tst_vltcal_Click.
      this.btn_tst_vltcal.Click += new System.EventHandler(this.btn_tst_vltcal_Click);
      // 
      // tb_tst_vltcal2
      // 
      this.tb_tst_vltcal2.Location = new System.Drawing.Point(33, 407);
      this.tb_tst_vltcal2.Name = "tb_tst_vltcal2";
      this.tb_tst_vltcal2.Size = new System.Drawing.Size(51, 20);
      this.tb_tst_vltcal2.TabIndex = 41;
      // The starting text uses a comma as the decimal separator, so what it means depends on the
      // culture used to parse it. Under a comma-decimal culture it reads as 12.0. double.Parse
      // under a point-decimal culture with default styles treats the comma as a group separator
      // and gives 120.
      this.tb_tst_vltcal2.Text = "12,0";
      // 
      // tb_tst_vltcal1
      // 
      this.tb_tst_vltcal1.Location = new System.Drawing.Point(33, 388);
      this.tb_tst_vltcal1.Name = "tb_tst_vltcal1";
      this.tb_tst_vltcal1.Size = new System.Drawing.Size(51, 20);
      this.tb_tst_vltcal1.TabIndex = 40;
      // The two steps start at 10,0 and 12,0, two different points. The same comma caveat applies
      // to this value.
      this.tb_tst_vltcal1.Text = "10,0";
      // 
      // tb_tst_vltcal
      // 
      this.tb_tst_vltcal.Enabled = false;
      this.tb_tst_vltcal.Location = new System.Drawing.Point(33, 369);
      this.tb_tst_vltcal.Name = "tb_tst_vltcal";
      this.tb_tst_vltcal.Size = new System.Drawing.Size(51, 20);
      this.tb_tst_vltcal.TabIndex = 39;
      // Same starting value as tb_tst_vltcal2, written with a comma decimal separator.
      this.tb_tst_vltcal.Text = "12,0";
      // 
      // lb_tst_voltage
      // 
      this.lb_tst_voltage.AutoSize = true;
      // Shares y 351 with its caption lb_tst_t_volt. The caption runs from x 12 to 107 (12 + 95),
      // so the value starts well to the right at 178, next to the indicator column at 181.
      this.lb_tst_voltage.Location = new System.Drawing.Point(178, 351);
      this.lb_tst_voltage.Name = "lb_tst_voltage";
      this.lb_tst_voltage.Size = new System.Drawing.Size(20, 13);
      this.lb_tst_voltage.TabIndex = 38;
      // Starting text before any value is shown. AutoSize lets it widen once a longer value
      // replaces it.
      this.lb_tst_voltage.Text = "0V";
      // 
      // btn_tst_led
      // 
      this.btn_tst_led.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Toggle buttons at x 204 line up with the 17 x 17 indicator panels at x 181 (181 + 17 + 6 =
      // 204). There is one button per output row: OUT1 at 154, KRB_DATO at 178 and LED at 202.
      this.btn_tst_led.Location = new System.Drawing.Point(204, 202);
      this.btn_tst_led.Name = "btn_tst_led";
      this.btn_tst_led.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_led.TabIndex = 37;
      this.btn_tst_led.Text = "Toggle";
      this.btn_tst_led.UseVisualStyleBackColor = true;
      // Runs btn_tst_led_Click. All three Toggle buttons share a caption, so the handler is the
      // only thing telling them apart.
      this.btn_tst_led.Click += new System.EventHandler(this.btn_tst_led_Click);
      // 
      // btn_tst_dato
      // 
      this.btn_tst_dato.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The KRB_DATO toggle sits 1 px above its indicator panel at y 179, like the other toggles.
      this.btn_tst_dato.Location = new System.Drawing.Point(204, 178);
      this.btn_tst_dato.Name = "btn_tst_dato";
      this.btn_tst_dato.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_dato.TabIndex = 36;
      this.btn_tst_dato.Text = "Toggle";
      this.btn_tst_dato.UseVisualStyleBackColor = true;
      // Runs btn_tst_dato_Click.
      this.btn_tst_dato.Click += new System.EventHandler(this.btn_tst_dato_Click);
      // 
      // btn_tst_out1
      // 
      this.btn_tst_out1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The OUT1 toggle is the first in the column and is 1 px above pnl_tst_o_out1 at 155.
      this.btn_tst_out1.Location = new System.Drawing.Point(204, 154);
      this.btn_tst_out1.Name = "btn_tst_out1";
      this.btn_tst_out1.Size = new System.Drawing.Size(65, 23);
      this.btn_tst_out1.TabIndex = 35;
      this.btn_tst_out1.Text = "Toggle";
      this.btn_tst_out1.UseVisualStyleBackColor = true;
      // Runs btn_tst_out1_Click.
      this.btn_tst_out1.Click += new System.EventHandler(this.btn_tst_out1_Click);
      // 
      // pnl_tst_i_clk
      // 
      this.pnl_tst_i_clk.BackColor = System.Drawing.Color.WhiteSmoke;
      // The lower indicator panels have no button beside them. They continue the 24 px rows from
      // 227 to 323 below the three output panels at 155, 179 and 203.
      this.pnl_tst_i_clk.Location = new System.Drawing.Point(181, 323);
      this.pnl_tst_i_clk.Name = "pnl_tst_i_clk";
      this.pnl_tst_i_clk.Size = new System.Drawing.Size(17, 17);
      // Shares TabIndex 34 with the dati, mygt and in2 panels and the pnl_tst_off strip. Among
      // siblings, the Controls order decides their relative tab position.
      this.pnl_tst_i_clk.TabIndex = 34;
      // 
      // pnl_tst_i_dati
      // 
      this.pnl_tst_i_dati.BackColor = System.Drawing.Color.WhiteSmoke;
      // The KRB_DATI indicator is at y 299, one 24 px row above the clock indicator.
      this.pnl_tst_i_dati.Location = new System.Drawing.Point(181, 299);
      this.pnl_tst_i_dati.Name = "pnl_tst_i_dati";
      this.pnl_tst_i_dati.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_i_dati.TabIndex = 34;
      // 
      // pnl_tst_i_mygt
      // 
      this.pnl_tst_i_mygt.BackColor = System.Drawing.Color.WhiteSmoke;
      // The MYGT indicator is at y 275, level with the caption lb_tst_t_mygt at 279.
      this.pnl_tst_i_mygt.Location = new System.Drawing.Point(181, 275);
      this.pnl_tst_i_mygt.Name = "pnl_tst_i_mygt";
      this.pnl_tst_i_mygt.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_i_mygt.TabIndex = 34;
      // 
      // pnl_tst_i_in2
      // 
      this.pnl_tst_i_in2.BackColor = System.Drawing.Color.WhiteSmoke;
      // The IN2 indicator is at y 251, 24 px below IN1.
      this.pnl_tst_i_in2.Location = new System.Drawing.Point(181, 251);
      this.pnl_tst_i_in2.Name = "pnl_tst_i_in2";
      this.pnl_tst_i_in2.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_i_in2.TabIndex = 34;
      // 
      // pnl_tst_i_in1
      // 
      this.pnl_tst_i_in1.BackColor = System.Drawing.Color.WhiteSmoke;
      // The IN1 indicator opens the group of panels without buttons at y 227, the row below LED.
      this.pnl_tst_i_in1.Location = new System.Drawing.Point(181, 227);
      this.pnl_tst_i_in1.Name = "pnl_tst_i_in1";
      this.pnl_tst_i_in1.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_i_in1.TabIndex = 33;
      // 
      // pnl_tst_o_led
      // 
      this.pnl_tst_o_led.BackColor = System.Drawing.Color.WhiteSmoke;
      // The LED indicator at y 203 sits beside btn_tst_led at 202.
      this.pnl_tst_o_led.Location = new System.Drawing.Point(181, 203);
      this.pnl_tst_o_led.Name = "pnl_tst_o_led";
      this.pnl_tst_o_led.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_o_led.TabIndex = 32;
      // 
      // pnl_tst_o_dat
      // 
      this.pnl_tst_o_dat.BackColor = System.Drawing.Color.WhiteSmoke;
      // The KRB_DATO indicator at y 179 shares TabIndex 32 with the LED panel and the auto strip.
      this.pnl_tst_o_dat.Location = new System.Drawing.Point(181, 179);
      this.pnl_tst_o_dat.Name = "pnl_tst_o_dat";
      this.pnl_tst_o_dat.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_o_dat.TabIndex = 32;
      // 
      // pnl_tst_o_out1
      // 
      this.pnl_tst_o_out1.BackColor = System.Drawing.Color.WhiteSmoke;
      // The OUT1 indicator is the top square at y 155.
      this.pnl_tst_o_out1.Location = new System.Drawing.Point(181, 155);
      this.pnl_tst_o_out1.Name = "pnl_tst_o_out1";
      this.pnl_tst_o_out1.Size = new System.Drawing.Size(17, 17);
      this.pnl_tst_o_out1.TabIndex = 31;
      // 
      // lb_tst_t_volt
      // 
      this.lb_tst_t_volt.AutoSize = true;
      // The caption sits at y 351 and is the widest in the column (95 px). The calibration rows
      // start just below it at 367.
      this.lb_tst_t_volt.Location = new System.Drawing.Point(12, 351);
      this.lb_tst_t_volt.Name = "lb_tst_t_volt";
      this.lb_tst_t_volt.Size = new System.Drawing.Size(95, 13);
      this.lb_tst_t_volt.TabIndex = 30;
      this.lb_tst_t_volt.Text = "Calibrated voltage:";
      // 
      // lb_tst_t_clk
      // 
      this.lb_tst_t_clk.AutoSize = true;
      // Caption labels at x 12 sit 4 px below their panel's y (327 against 323). This offset holds
      // for each caption and indicator pair in the column.
      this.lb_tst_t_clk.Location = new System.Drawing.Point(12, 327);
      this.lb_tst_t_clk.Name = "lb_tst_t_clk";
      this.lb_tst_t_clk.Size = new System.Drawing.Size(58, 13);
      this.lb_tst_t_clk.TabIndex = 29;
      this.lb_tst_t_clk.Text = "KRB_CLK:";
      // 
      // lb_tst_t_dati
      // 
      this.lb_tst_t_dati.AutoSize = true;
      // Caption for pnl_tst_i_dati, 4 px below that panel at 299.
      this.lb_tst_t_dati.Location = new System.Drawing.Point(12, 303);
      this.lb_tst_t_dati.Name = "lb_tst_t_dati";
      this.lb_tst_t_dati.Size = new System.Drawing.Size(63, 13);
      this.lb_tst_t_dati.TabIndex = 28;
      this.lb_tst_t_dati.Text = "KRB_DATI:";
      // 
      // lb_tst_t_mygt
      // 
      this.lb_tst_t_mygt.AutoSize = true;
      // Caption for pnl_tst_i_mygt.
      this.lb_tst_t_mygt.Location = new System.Drawing.Point(12, 279);
      this.lb_tst_t_mygt.Name = "lb_tst_t_mygt";
      this.lb_tst_t_mygt.Size = new System.Drawing.Size(38, 13);
      this.lb_tst_t_mygt.TabIndex = 27;
      this.lb_tst_t_mygt.Text = "MYGT";
      // 
      // lb_tst_t_in2
      // 
      this.lb_tst_t_in2.AutoSize = true;
      // Caption for pnl_tst_i_in2.
      this.lb_tst_t_in2.Location = new System.Drawing.Point(12, 255);
      this.lb_tst_t_in2.Name = "lb_tst_t_in2";
      this.lb_tst_t_in2.Size = new System.Drawing.Size(24, 13);
      this.lb_tst_t_in2.TabIndex = 26;
      this.lb_tst_t_in2.Text = "IN2";
      // 
      // lb_tst_t_in1
      // 
      this.lb_tst_t_in1.AutoSize = true;
      // Caption for pnl_tst_i_in1.
      this.lb_tst_t_in1.Location = new System.Drawing.Point(12, 231);
      this.lb_tst_t_in1.Name = "lb_tst_t_in1";
      this.lb_tst_t_in1.Size = new System.Drawing.Size(27, 13);
      this.lb_tst_t_in1.TabIndex = 25;
      this.lb_tst_t_in1.Text = "IN1:";
      // 
      // lb_tst_t_led
      // 
      this.lb_tst_t_led.AutoSize = true;
      // Caption for pnl_tst_o_led. Its button at x 204 sits in the same row.
      this.lb_tst_t_led.Location = new System.Drawing.Point(12, 207);
      this.lb_tst_t_led.Name = "lb_tst_t_led";
      this.lb_tst_t_led.Size = new System.Drawing.Size(31, 13);
      this.lb_tst_t_led.TabIndex = 24;
      this.lb_tst_t_led.Text = "LED:";
      // 
      // lb_tst_t_dato
      // 
      this.lb_tst_t_dato.AutoSize = true;
      // Caption for pnl_tst_o_dat. The widest caption in the upper group is 68 px and ends at x
      // 80, clear of the panels at 181.
      this.lb_tst_t_dato.Location = new System.Drawing.Point(12, 183);
      this.lb_tst_t_dato.Name = "lb_tst_t_dato";
      this.lb_tst_t_dato.Size = new System.Drawing.Size(68, 13);
      this.lb_tst_t_dato.TabIndex = 23;
      this.lb_tst_t_dato.Text = "KRB_DATO:";
      // 
      // lb_tst_t_out1
      // 
      this.lb_tst_t_out1.AutoSize = true;
      // Caption for the top indicator row at 159, four px below pnl_tst_o_out1.
      this.lb_tst_t_out1.Location = new System.Drawing.Point(12, 159);
      this.lb_tst_t_out1.Name = "lb_tst_t_out1";
      this.lb_tst_t_out1.Size = new System.Drawing.Size(39, 13);
      this.lb_tst_t_out1.TabIndex = 22;
      this.lb_tst_t_out1.Text = "OUT1:";
      // 
      // btn_tst_stop
      // 
      this.btn_tst_stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Stop is the third 160 px button in the left column. It has the same y, 90, as
      // btn_tst_cr2_stop on the right.
      this.btn_tst_stop.Location = new System.Drawing.Point(15, 90);
      this.btn_tst_stop.Name = "btn_tst_stop";
      this.btn_tst_stop.Size = new System.Drawing.Size(160, 23);
      this.btn_tst_stop.TabIndex = 21;
      this.btn_tst_stop.Text = "Stop test";
      this.btn_tst_stop.UseVisualStyleBackColor = true;
      // Runs btn_tst_stop_Click. One stop button serves both the auto and manual start buttons
      // above it.
      this.btn_tst_stop.Click += new System.EventHandler(this.btn_tst_stop_Click);
      // 
      // btn_tst_start_manual
      // 
      this.btn_tst_start_manual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // Manual start at y 53 sits between the auto start and stop buttons, and its strip is at 79.
      this.btn_tst_start_manual.Location = new System.Drawing.Point(15, 53);
      this.btn_tst_start_manual.Name = "btn_tst_start_manual";
      this.btn_tst_start_manual.Size = new System.Drawing.Size(160, 23);
      this.btn_tst_start_manual.TabIndex = 20;
      this.btn_tst_start_manual.Text = "Start test manual";
      this.btn_tst_start_manual.UseVisualStyleBackColor = true;
      // Runs btn_tst_start_manual_Click.
      this.btn_tst_start_manual.Click += new System.EventHandler(this.btn_tst_start_manual_Click);
      // 
      // btn_tst_start_auto
      // 
      this.btn_tst_start_auto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The top button of the left column. Its TabIndex of 19 is the lowest of the buttons set up
      // here, so Tab reaches it before the other test buttons that share its parent.
      this.btn_tst_start_auto.Location = new System.Drawing.Point(15, 16);
      this.btn_tst_start_auto.Name = "btn_tst_start_auto";
      this.btn_tst_start_auto.Size = new System.Drawing.Size(160, 23);
      this.btn_tst_start_auto.TabIndex = 19;
      this.btn_tst_start_auto.Text = "Start test auto";
      this.btn_tst_start_auto.UseVisualStyleBackColor = true;
      // Runs btn_tst_start_auto_Click. The auto and manual starts have separate handlers, and each
      // has its own strip panel.
      this.btn_tst_start_auto.Click += new System.EventHandler(this.btn_tst_start_auto_Click);
      // 
      // tp_log
      // 
      this.tp_log.Controls.Add(this.btn_test_usep);
      this.tp_log.Controls.Add(this.tb_test_usep);
      this.tp_log.Controls.Add(this.chb_force_wifi);
      this.tp_log.Controls.Add(this.tb_test_at_to);
      this.tp_log.Controls.Add(this.btn_test_at);
      this.tp_log.Controls.Add(this.tb_test_at);
      // tabControl1 is a single child of tp_log but holds its own pages, so the log tab contains a
      // second, nested tab strip. Its two pages are filled in further down.
      this.tp_log.Controls.Add(this.tabControl1);
      this.tp_log.Controls.Add(this.chb_log_mod);
      this.tp_log.Controls.Add(this.tb_log_search);
      this.tp_log.Controls.Add(this.chb_autoread);
      this.tp_log.Controls.Add(this.btn_dbg);
      this.tp_log.Controls.Add(this.chb_log_zh);
      this.tp_log.Controls.Add(this.chb_log_dat);
      this.tp_log.Controls.Add(this.chb_log_mf);
      this.tp_log.Controls.Add(this.chb_log_timupd);
      this.tp_log.Controls.Add(this.chb_log_at);
      this.tp_log.Controls.Add(this.chb_log_pause);
      this.tp_log.Controls.Add(this.btn_log_clear);
      this.tp_log.Controls.Add(this.lbx_log);
      // A TabControl manages the bounds of its TabPages, so these values record the client area
      // the designer saw: 752 x 562, starting 4 px in and 22 px down, below the tab strip.
      this.tp_log.Location = new System.Drawing.Point(4, 22);
      this.tp_log.Name = "tp_log";
      this.tp_log.Size = new System.Drawing.Size(752, 562);
      // On a TabPage, the page order in the parent's collection decides where its tab appears on
      // the strip. TabIndex 8 only affects focus order.
      this.tp_log.TabIndex = 8;
      this.tp_log.Text = "Log";
      this.tp_log.UseVisualStyleBackColor = true;
      // 
      // btn_test_usep
      // 
      this.btn_test_usep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      // The bottom command row is a run of touching boxes: tb_test_at from 15 to 159,
      // tb_test_at_to from 160 to 184, btn_test_at from 185 to 227, then tb_test_usep from 246 to
      // 390 and btn_test_usep from 391 to 433. Each starts 1 px after the previous one's right
      // edge, apart from the 19 px gap between the two groups.
      this.btn_test_usep.Location = new System.Drawing.Point(391, 530);
      this.btn_test_usep.Name = "btn_test_usep";
      this.btn_test_usep.Size = new System.Drawing.Size(42, 23);
      this.btn_test_usep.TabIndex = 83;
      this.btn_test_usep.Text = ">>";
      this.btn_test_usep.UseVisualStyleBackColor = true;
      // Runs btn_test_usep_Click. The ">>" caption is the same as btn_test_at's, so the two are
      // told apart only by position and handler.
      this.btn_test_usep.Click += new System.EventHandler(this.btn_test_usep_Click);
      // 
      // tb_test_usep
      // 
      this.tb_test_usep.Location = new System.Drawing.Point(246, 532);
      this.tb_test_usep.Name = "tb_test_usep";
      this.tb_test_usep.Size = new System.Drawing.Size(144, 20);
      this.tb_test_usep.TabIndex = 82;
      // Starting text for the second entry box. Like every starting text here, it is shown until
      // the user or code changes it.
      this.tb_test_usep.Text = "0000";
      // 
      // chb_force_wifi
      // 
      this.chb_force_wifi.AutoSize = true;
      this.chb_force_wifi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.chb_force_wifi.Location = new System.Drawing.Point(447, 542);
      this.chb_force_wifi.Name = "chb_force_wifi";
      this.chb_force_wifi.Size = new System.Drawing.Size(65, 17);
      this.chb_force_wifi.TabIndex = 81;
      this.chb_force_wifi.Text = "force wifi";
      this.chb_force_wifi.UseVisualStyleBackColor = true;
      // CheckedChanged fires on every change of Checked, whether from a click or from code setting
      // the property. Code that sets Checked therefore also runs chb_force_wifi_CheckedChanged.
      this.chb_force_wifi.CheckedChanged += new System.EventHandler(this.chb_force_wifi_CheckedChanged);
      // 
      // tb_test_at_to
      // 
      this.tb_test_at_to.Location = new System.Drawing.Point(160, 532);
      this.tb_test_at_to.Name = "tb_test_at_to";
      this.tb_test_at_to.Size = new System.Drawing.Size(24, 20);
      this.tb_test_at_to.TabIndex = 80;
      // This 24 px wide box starts with "5" and sits between the AT text box and its ">>" button.
      this.tb_test_at_to.Text = "5";
      // 
      // btn_test_at
      // 
      this.btn_test_at.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btn_test_at.Location = new System.Drawing.Point(185, 530);
      this.btn_test_at.Name = "btn_test_at";
      this.btn_test_at.Size = new System.Drawing.Size(42, 23);
      this.btn_test_at.TabIndex = 79;
      this.btn_test_at.Text = ">>";
      this.btn_test_at.UseVisualStyleBackColor = true;
      // Runs btn_test_at_Click.
      this.btn_test_at.Click += new System.EventHandler(this.btn_test_at_Click);
      // 
      // tb_test_at
      // 
      this.tb_test_at.Location = new System.Drawing.Point(15, 532);
      this.tb_test_at.Name = "tb_test_at";
      this.tb_test_at.Size = new System.Drawing.Size(144, 20);
      this.tb_test_at.TabIndex = 78;
      // Prefilled with "AT+", so the user only types what comes after it.
      this.tb_test_at.Text = "AT+";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tp_log_rep);
      this.tabControl1.Controls.Add(this.tp_log_modem);
      this.tabControl1.Location = new System.Drawing.Point(434, 14);
      this.tabControl1.Name = "tabControl1";
      // Index 0 refers to tp_log_rep, the first page added, so Reporting is the page shown when
      // the form opens.
      this.tabControl1.SelectedIndex = 0;
      // 320 x 510 from (434, 14). The pages inside are 312 x 484 at (4, 22), so 4 + 312 = 316 and
      // 22 + 484 = 506 stay within 320 and 510.
      this.tabControl1.Size = new System.Drawing.Size(320, 510);
      this.tabControl1.TabIndex = 77;
      // 
      // tp_log_rep
      // 
      this.tp_log_rep.Controls.Add(this.lb_log_clients);
      this.tp_log_rep.Controls.Add(this.lb_log_clients_t);
      this.tp_log_rep.Controls.Add(this.lb_log_lan_link);
      this.tp_log_rep.Controls.Add(this.lb_log_lan_link_t);
      this.tp_log_rep.Controls.Add(this.lb_log_ch1_msg_cnt_t);
      this.tp_log_rep.Controls.Add(this.gbx_log_ch4);
      this.tp_log_rep.Controls.Add(this.lb_log_ch2_msg_cnt_t);
      this.tp_log_rep.Controls.Add(this.gbx_log_ch3);
      this.tp_log_rep.Controls.Add(this.lb_log_ch3_msg_cnt_t);
      this.tp_log_rep.Controls.Add(this.gbx_log_ch2);
      this.tp_log_rep.Controls.Add(this.gbx_log_ch1);
      this.tp_log_rep.Controls.Add(this.lb_log_ch1_msg_cnt);
      this.tp_log_rep.Controls.Add(this.lb_log_wifisig);
      this.tp_log_rep.Controls.Add(this.lb_log_ch4_msg_cnt);
      this.tp_log_rep.Controls.Add(this.lb_log_wifisig_t);
      this.tp_log_rep.Controls.Add(this.lb_log_ch2_msg_cnt);
      this.tp_log_rep.Controls.Add(this.lb_log_ch3_msg_cnt);
      this.tp_log_rep.Controls.Add(this.label8);
      this.tp_log_rep.Location = new System.Drawing.Point(4, 22);
      this.tp_log_rep.Name = "tp_log_rep";
      // A padding of 3 keeps docked or anchored children 3 px from the page edge. The children
      // here use fixed locations, starting at x 3 and y 6.
      this.tp_log_rep.Padding = new System.Windows.Forms.Padding(3);
      this.tp_log_rep.Size = new System.Drawing.Size(312, 484);
      this.tp_log_rep.TabIndex = 1;
      this.tp_log_rep.Text = "Reporting";
      this.tp_log_rep.UseVisualStyleBackColor = true;
      // 
      // lb_log_clients
      // 
      this.lb_log_clients.AutoSize = true;
      // The value rows step by 14 px from 376 to 418 and by 15 px from 418 to 463: 376, 390, 404,
      // 418, 433, 448 and 463. The clients row is the last.
      this.lb_log_clients.Location = new System.Drawing.Point(243, 463);
      this.lb_log_clients.Name = "lb_log_clients";
      this.lb_log_clients.Size = new System.Drawing.Size(10, 13);
      this.lb_log_clients.TabIndex = 77;
      // Starts as "-", like every value label in this column, until a reading replaces it.
      this.lb_log_clients.Text = "-";
      // 
      // lb_log_clients_t
      // 
      this.lb_log_clients_t.AutoSize = true;
      // Caption for lb_log_clients on the same y of 463.
      this.lb_log_clients_t.Location = new System.Drawing.Point(140, 463);
      this.lb_log_clients_t.Name = "lb_log_clients_t";
      this.lb_log_clients_t.Size = new System.Drawing.Size(41, 13);
      this.lb_log_clients_t.TabIndex = 76;
      this.lb_log_clients_t.Text = "Clients:";
      // 
      // lb_log_lan_link
      // 
      this.lb_log_lan_link.AutoSize = true;
      // LAN link value in the row at 448, between the WiFi signal row and the clients row.
      this.lb_log_lan_link.Location = new System.Drawing.Point(243, 448);
      this.lb_log_lan_link.Name = "lb_log_lan_link";
      this.lb_log_lan_link.Size = new System.Drawing.Size(10, 13);
      this.lb_log_lan_link.TabIndex = 75;
      this.lb_log_lan_link.Text = "-";
      // With AutoSize on, the label shrinks to fit its text and keeps its left edge at 243. This
      // alignment therefore moves text only within that fitted width, and the value grows to the
      // right like its neighbours.
      this.lb_log_lan_link.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // lb_log_lan_link_t
      // 
      this.lb_log_lan_link_t.AutoSize = true;
      // Caption for lb_log_lan_link, at the caption column's x of 140.
      this.lb_log_lan_link_t.Location = new System.Drawing.Point(140, 448);
      this.lb_log_lan_link_t.Name = "lb_log_lan_link_t";
      this.lb_log_lan_link_t.Size = new System.Drawing.Size(50, 13);
      this.lb_log_lan_link_t.TabIndex = 74;
      this.lb_log_lan_link_t.Text = "LAN link:";
      // 
      // lb_log_ch1_msg_cnt_t
      // 
      this.lb_log_ch1_msg_cnt_t.AutoSize = true;
      // The first caption of the count list at y 376, about 276 px below the lowest channel box,
      // which ends at 103 + 91 = 194.
      this.lb_log_ch1_msg_cnt_t.Location = new System.Drawing.Point(140, 376);
      this.lb_log_ch1_msg_cnt_t.Name = "lb_log_ch1_msg_cnt_t";
      this.lb_log_ch1_msg_cnt_t.Size = new System.Drawing.Size(71, 13);
      this.lb_log_ch1_msg_cnt_t.TabIndex = 58;
      this.lb_log_ch1_msg_cnt_t.Text = "CH1 msg cnt:";
      // 
      // gbx_log_ch4
      // 
      this.gbx_log_ch4.Controls.Add(this.pnl_log_ch4f_sending);
      this.gbx_log_ch4.Controls.Add(this.lb_log_ch4f_sending_t);
      this.gbx_log_ch4.Controls.Add(this.pnl_log_ch4f_connecting);
      this.gbx_log_ch4.Controls.Add(this.lb_log_ch4f_connecting_t);
      this.gbx_log_ch4.Controls.Add(this.pnl_log_ch4f_connected);
      this.gbx_log_ch4.Controls.Add(this.lb_log_ch4f_connected_t);
      this.gbx_log_ch4.Controls.Add(this.pnl_log_ch4f_busy);
      this.gbx_log_ch4.Controls.Add(this.lb_log_ch4f_busy_t);
      // The boxes form a three-column grid of 97 x 91 cells with 6 px gaps. The columns are at x
      // 3, 106 (3 + 97 + 6) and 209, and CH4 wraps to a second row at y 103 (6 + 91 + 6).
      this.gbx_log_ch4.Location = new System.Drawing.Point(3, 103);
      this.gbx_log_ch4.Name = "gbx_log_ch4";
      this.gbx_log_ch4.Size = new System.Drawing.Size(97, 91);
      this.gbx_log_ch4.TabIndex = 54;
      // A GroupBox takes no focus itself, so TabStop is false. Its TabIndex of 54 still positions
      // its children in Tab order among tp_log_rep's controls.
      this.gbx_log_ch4.TabStop = false;
      this.gbx_log_ch4.Text = "CH4";
      // 
      // pnl_log_ch4f_sending
      // 
      this.pnl_log_ch4f_sending.BackColor = System.Drawing.Color.WhiteSmoke;
      // Dots step 14 px down from y 19: 19, 33, 47 and 61. Each caption label sits 3 px higher (58
      // here), so the 13 px text lines up with the 8 px dot.
      this.pnl_log_ch4f_sending.Location = new System.Drawing.Point(8, 61);
      this.pnl_log_ch4f_sending.Name = "pnl_log_ch4f_sending";
      this.pnl_log_ch4f_sending.Size = new System.Drawing.Size(8, 8);
      // Shares TabIndex 51 with its connecting and connected siblings. Because these panels take
      // no focus, the tie has no visible effect.
      this.pnl_log_ch4f_sending.TabIndex = 51;
      // 
      // lb_log_ch4f_sending_t
      // 
      this.lb_log_ch4f_sending_t.AutoSize = true;
      // Caption at x 17, one px right of the 8 px dot that starts at x 8 and ends at 16.
      this.lb_log_ch4f_sending_t.Location = new System.Drawing.Point(17, 58);
      this.lb_log_ch4f_sending_t.Name = "lb_log_ch4f_sending_t";
      this.lb_log_ch4f_sending_t.Size = new System.Drawing.Size(46, 13);
      this.lb_log_ch4f_sending_t.TabIndex = 50;
      this.lb_log_ch4f_sending_t.Text = "Sending";
      // 
      // pnl_log_ch4f_connecting
      // 
      this.pnl_log_ch4f_connecting.BackColor = System.Drawing.Color.WhiteSmoke;
      // The Connecting dot sits second from the bottom in each box, at y 47.
      this.pnl_log_ch4f_connecting.Location = new System.Drawing.Point(8, 47);
      this.pnl_log_ch4f_connecting.Name = "pnl_log_ch4f_connecting";
      this.pnl_log_ch4f_connecting.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch4f_connecting.TabIndex = 51;
      // 
      // lb_log_ch4f_connecting_t
      // 
      this.lb_log_ch4f_connecting_t.AutoSize = true;
      // Caption for pnl_log_ch4f_connecting.
      this.lb_log_ch4f_connecting_t.Location = new System.Drawing.Point(17, 44);
      this.lb_log_ch4f_connecting_t.Name = "lb_log_ch4f_connecting_t";
      this.lb_log_ch4f_connecting_t.Size = new System.Drawing.Size(61, 13);
      this.lb_log_ch4f_connecting_t.TabIndex = 50;
      this.lb_log_ch4f_connecting_t.Text = "Connecting";
      // 
      // pnl_log_ch4f_connected
      // 
      this.pnl_log_ch4f_connected.BackColor = System.Drawing.Color.WhiteSmoke;
      // The Connected dot at y 33 is the second row in the box.
      this.pnl_log_ch4f_connected.Location = new System.Drawing.Point(8, 33);
      this.pnl_log_ch4f_connected.Name = "pnl_log_ch4f_connected";
      this.pnl_log_ch4f_connected.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch4f_connected.TabIndex = 51;
      // 
      // lb_log_ch4f_connected_t
      // 
      this.lb_log_ch4f_connected_t.AutoSize = true;
      // Caption for pnl_log_ch4f_connected.
      this.lb_log_ch4f_connected_t.Location = new System.Drawing.Point(17, 30);
      this.lb_log_ch4f_connected_t.Name = "lb_log_ch4f_connected_t";
      this.lb_log_ch4f_connected_t.Size = new System.Drawing.Size(59, 13);
      this.lb_log_ch4f_connected_t.TabIndex = 50;
      this.lb_log_ch4f_connected_t.Text = "Connected";
      // 
      // pnl_log_ch4f_busy
      // 
      this.pnl_log_ch4f_busy.BackColor = System.Drawing.Color.WhiteSmoke;
      // The Busy dot is the top row at y 19, with TabIndex 49, two lower than the other three
      // dots.
      this.pnl_log_ch4f_busy.Location = new System.Drawing.Point(8, 19);
      this.pnl_log_ch4f_busy.Name = "pnl_log_ch4f_busy";
      this.pnl_log_ch4f_busy.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch4f_busy.TabIndex = 49;
      // 
      // lb_log_ch4f_busy_t
      // 
      this.lb_log_ch4f_busy_t.AutoSize = true;
      // Caption for pnl_log_ch4f_busy, 3 px above its dot.
      this.lb_log_ch4f_busy_t.Location = new System.Drawing.Point(17, 16);
      this.lb_log_ch4f_busy_t.Name = "lb_log_ch4f_busy_t";
      this.lb_log_ch4f_busy_t.Size = new System.Drawing.Size(30, 13);
      this.lb_log_ch4f_busy_t.TabIndex = 47;
      this.lb_log_ch4f_busy_t.Text = "Busy";
      // 
      // lb_log_ch2_msg_cnt_t
      // 
      this.lb_log_ch2_msg_cnt_t.AutoSize = true;
      // Caption for the CH2 count, 14 px below the CH1 caption.
      this.lb_log_ch2_msg_cnt_t.Location = new System.Drawing.Point(140, 390);
      this.lb_log_ch2_msg_cnt_t.Name = "lb_log_ch2_msg_cnt_t";
      this.lb_log_ch2_msg_cnt_t.Size = new System.Drawing.Size(71, 13);
      this.lb_log_ch2_msg_cnt_t.TabIndex = 59;
      this.lb_log_ch2_msg_cnt_t.Text = "CH2 msg cnt:";
      // 
      // gbx_log_ch3
      // 
      this.gbx_log_ch3.Controls.Add(this.pnl_log_ch3f_sending);
      this.gbx_log_ch3.Controls.Add(this.lb_log_ch3f_sending_t);
      this.gbx_log_ch3.Controls.Add(this.pnl_log_ch3f_connecting);
      this.gbx_log_ch3.Controls.Add(this.lb_log_ch3f_connecting_t);
      this.gbx_log_ch3.Controls.Add(this.pnl_log_ch3f_connected);
      this.gbx_log_ch3.Controls.Add(this.lb_log_ch3f_connected_t);
      this.gbx_log_ch3.Controls.Add(this.pnl_log_ch3f_busy);
      this.gbx_log_ch3.Controls.Add(this.lb_log_ch3f_busy_t);
      // The top-right cell of the grid. 209 + 97 = 306 stays within the 312 px page.
      this.gbx_log_ch3.Location = new System.Drawing.Point(209, 6);
      this.gbx_log_ch3.Name = "gbx_log_ch3";
      this.gbx_log_ch3.Size = new System.Drawing.Size(97, 91);
      this.gbx_log_ch3.TabIndex = 53;
      this.gbx_log_ch3.TabStop = false;
      this.gbx_log_ch3.Text = "CH3";
      // 
      // pnl_log_ch3f_sending
      // 
      this.pnl_log_ch3f_sending.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH3 Sending dot uses the same relative position (8, 61) as in every channel box.
      this.pnl_log_ch3f_sending.Location = new System.Drawing.Point(8, 61);
      this.pnl_log_ch3f_sending.Name = "pnl_log_ch3f_sending";
      this.pnl_log_ch3f_sending.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch3f_sending.TabIndex = 51;
      // 
      // lb_log_ch3f_sending_t
      // 
      this.lb_log_ch3f_sending_t.AutoSize = true;
      // Caption for pnl_log_ch3f_sending.
      this.lb_log_ch3f_sending_t.Location = new System.Drawing.Point(17, 58);
      this.lb_log_ch3f_sending_t.Name = "lb_log_ch3f_sending_t";
      this.lb_log_ch3f_sending_t.Size = new System.Drawing.Size(46, 13);
      this.lb_log_ch3f_sending_t.TabIndex = 50;
      this.lb_log_ch3f_sending_t.Text = "Sending";
      // 
      // pnl_log_ch3f_connecting
      // 
      this.pnl_log_ch3f_connecting.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH3 Connecting dot.
      this.pnl_log_ch3f_connecting.Location = new System.Drawing.Point(8, 47);
      this.pnl_log_ch3f_connecting.Name = "pnl_log_ch3f_connecting";
      this.pnl_log_ch3f_connecting.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch3f_connecting.TabIndex = 51;
      // 
      // lb_log_ch3f_connecting_t
      // 
      this.lb_log_ch3f_connecting_t.AutoSize = true;
      // Caption for pnl_log_ch3f_connecting.
      this.lb_log_ch3f_connecting_t.Location = new System.Drawing.Point(17, 44);
      this.lb_log_ch3f_connecting_t.Name = "lb_log_ch3f_connecting_t";
      this.lb_log_ch3f_connecting_t.Size = new System.Drawing.Size(61, 13);
      this.lb_log_ch3f_connecting_t.TabIndex = 50;
      this.lb_log_ch3f_connecting_t.Text = "Connecting";
      // 
      // pnl_log_ch3f_connected
      // 
      this.pnl_log_ch3f_connected.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH3 Connected dot.
      this.pnl_log_ch3f_connected.Location = new System.Drawing.Point(8, 33);
      this.pnl_log_ch3f_connected.Name = "pnl_log_ch3f_connected";
      this.pnl_log_ch3f_connected.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch3f_connected.TabIndex = 51;
      // 
      // lb_log_ch3f_connected_t
      // 
      this.lb_log_ch3f_connected_t.AutoSize = true;
      // Caption for pnl_log_ch3f_connected.
      this.lb_log_ch3f_connected_t.Location = new System.Drawing.Point(17, 30);
      this.lb_log_ch3f_connected_t.Name = "lb_log_ch3f_connected_t";
      this.lb_log_ch3f_connected_t.Size = new System.Drawing.Size(59, 13);
      this.lb_log_ch3f_connected_t.TabIndex = 50;
      this.lb_log_ch3f_connected_t.Text = "Connected";
      // 
      // pnl_log_ch3f_busy
      // 
      this.pnl_log_ch3f_busy.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH3 Busy dot.
      this.pnl_log_ch3f_busy.Location = new System.Drawing.Point(8, 19);
      this.pnl_log_ch3f_busy.Name = "pnl_log_ch3f_busy";
      this.pnl_log_ch3f_busy.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch3f_busy.TabIndex = 49;
      // 
      // lb_log_ch3f_busy_t
      // 
      this.lb_log_ch3f_busy_t.AutoSize = true;
      // Caption for pnl_log_ch3f_busy.
      this.lb_log_ch3f_busy_t.Location = new System.Drawing.Point(17, 16);
      this.lb_log_ch3f_busy_t.Name = "lb_log_ch3f_busy_t";
      this.lb_log_ch3f_busy_t.Size = new System.Drawing.Size(30, 13);
      this.lb_log_ch3f_busy_t.TabIndex = 47;
      this.lb_log_ch3f_busy_t.Text = "Busy";
      // 
      // lb_log_ch3_msg_cnt_t
      // 
      this.lb_log_ch3_msg_cnt_t.AutoSize = true;
      // Caption for the CH3 count at y 404.
      this.lb_log_ch3_msg_cnt_t.Location = new System.Drawing.Point(140, 404);
      this.lb_log_ch3_msg_cnt_t.Name = "lb_log_ch3_msg_cnt_t";
      this.lb_log_ch3_msg_cnt_t.Size = new System.Drawing.Size(71, 13);
      this.lb_log_ch3_msg_cnt_t.TabIndex = 60;
      this.lb_log_ch3_msg_cnt_t.Text = "CH3 msg cnt:";
      // 
      // gbx_log_ch2
      // 
      this.gbx_log_ch2.Controls.Add(this.pnl_log_ch2f_sending);
      this.gbx_log_ch2.Controls.Add(this.lb_log_ch2f_sending_t);
      this.gbx_log_ch2.Controls.Add(this.pnl_log_ch2f_connecting);
      this.gbx_log_ch2.Controls.Add(this.lb_log_ch2f_connecting_t);
      this.gbx_log_ch2.Controls.Add(this.pnl_log_ch2f_connected);
      this.gbx_log_ch2.Controls.Add(this.lb_log_ch2f_connected_t);
      this.gbx_log_ch2.Controls.Add(this.pnl_log_ch2f_busy);
      this.gbx_log_ch2.Controls.Add(this.lb_log_ch2f_busy_t);
      // The middle cell of the top row at x 106.
      this.gbx_log_ch2.Location = new System.Drawing.Point(106, 6);
      this.gbx_log_ch2.Name = "gbx_log_ch2";
      this.gbx_log_ch2.Size = new System.Drawing.Size(97, 91);
      this.gbx_log_ch2.TabIndex = 52;
      this.gbx_log_ch2.TabStop = false;
      this.gbx_log_ch2.Text = "CH2";
      // 
      // pnl_log_ch2f_sending
      // 
      this.pnl_log_ch2f_sending.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH2 Sending dot.
      this.pnl_log_ch2f_sending.Location = new System.Drawing.Point(8, 61);
      this.pnl_log_ch2f_sending.Name = "pnl_log_ch2f_sending";
      this.pnl_log_ch2f_sending.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch2f_sending.TabIndex = 51;
      // 
      // lb_log_ch2f_sending_t
      // 
      this.lb_log_ch2f_sending_t.AutoSize = true;
      // Caption for pnl_log_ch2f_sending.
      this.lb_log_ch2f_sending_t.Location = new System.Drawing.Point(17, 58);
      this.lb_log_ch2f_sending_t.Name = "lb_log_ch2f_sending_t";
      this.lb_log_ch2f_sending_t.Size = new System.Drawing.Size(46, 13);
      this.lb_log_ch2f_sending_t.TabIndex = 50;
      this.lb_log_ch2f_sending_t.Text = "Sending";
      // 
      // pnl_log_ch2f_connecting
      // 
      this.pnl_log_ch2f_connecting.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH2 Connecting dot.
      this.pnl_log_ch2f_connecting.Location = new System.Drawing.Point(8, 47);
      this.pnl_log_ch2f_connecting.Name = "pnl_log_ch2f_connecting";
      this.pnl_log_ch2f_connecting.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch2f_connecting.TabIndex = 51;
      // 
      // lb_log_ch2f_connecting_t
      // 
      this.lb_log_ch2f_connecting_t.AutoSize = true;
      // Caption for pnl_log_ch2f_connecting.
      this.lb_log_ch2f_connecting_t.Location = new System.Drawing.Point(17, 44);
      this.lb_log_ch2f_connecting_t.Name = "lb_log_ch2f_connecting_t";
      this.lb_log_ch2f_connecting_t.Size = new System.Drawing.Size(61, 13);
      this.lb_log_ch2f_connecting_t.TabIndex = 50;
      this.lb_log_ch2f_connecting_t.Text = "Connecting";
      // 
      // pnl_log_ch2f_connected
      // 
      this.pnl_log_ch2f_connected.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH2 Connected dot.
      this.pnl_log_ch2f_connected.Location = new System.Drawing.Point(8, 33);
      this.pnl_log_ch2f_connected.Name = "pnl_log_ch2f_connected";
      this.pnl_log_ch2f_connected.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch2f_connected.TabIndex = 51;
      // 
      // lb_log_ch2f_connected_t
      // 
      this.lb_log_ch2f_connected_t.AutoSize = true;
      // Caption for pnl_log_ch2f_connected.
      this.lb_log_ch2f_connected_t.Location = new System.Drawing.Point(17, 30);
      this.lb_log_ch2f_connected_t.Name = "lb_log_ch2f_connected_t";
      this.lb_log_ch2f_connected_t.Size = new System.Drawing.Size(59, 13);
      this.lb_log_ch2f_connected_t.TabIndex = 50;
      this.lb_log_ch2f_connected_t.Text = "Connected";
      // 
      // pnl_log_ch2f_busy
      // 
      this.pnl_log_ch2f_busy.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH2 Busy dot.
      this.pnl_log_ch2f_busy.Location = new System.Drawing.Point(8, 19);
      this.pnl_log_ch2f_busy.Name = "pnl_log_ch2f_busy";
      this.pnl_log_ch2f_busy.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch2f_busy.TabIndex = 49;
      // 
      // lb_log_ch2f_busy_t
      // 
      this.lb_log_ch2f_busy_t.AutoSize = true;
      // Caption for pnl_log_ch2f_busy.
      this.lb_log_ch2f_busy_t.Location = new System.Drawing.Point(17, 16);
      this.lb_log_ch2f_busy_t.Name = "lb_log_ch2f_busy_t";
      this.lb_log_ch2f_busy_t.Size = new System.Drawing.Size(30, 13);
      this.lb_log_ch2f_busy_t.TabIndex = 47;
      this.lb_log_ch2f_busy_t.Text = "Busy";
      // 
      // gbx_log_ch1
      // 
      this.gbx_log_ch1.Controls.Add(this.pnl_log_ch1f_sending);
      this.gbx_log_ch1.Controls.Add(this.lb_log_ch1f_sending_t);
      this.gbx_log_ch1.Controls.Add(this.pnl_log_ch1f_connecting);
      this.gbx_log_ch1.Controls.Add(this.lb_log_ch1f_connecting_t);
      this.gbx_log_ch1.Controls.Add(this.pnl_log_ch1f_connected);
      this.gbx_log_ch1.Controls.Add(this.lb_log_ch1f_connected_t);
      this.gbx_log_ch1.Controls.Add(this.pnl_log_ch1f_busy);
      this.gbx_log_ch1.Controls.Add(this.lb_log_ch1f_busy_t);
      // The top-left cell at (3, 6). CH4 sits directly below it at y 103.
      this.gbx_log_ch1.Location = new System.Drawing.Point(3, 6);
      this.gbx_log_ch1.Name = "gbx_log_ch1";
      this.gbx_log_ch1.Size = new System.Drawing.Size(97, 91);
      // TabIndex 49 is the lowest of the four boxes; the others are 52, 53 and 54. Among these
      // boxes, Tab reaches CH1's children first.
      this.gbx_log_ch1.TabIndex = 49;
      this.gbx_log_ch1.TabStop = false;
      this.gbx_log_ch1.Text = "CH1";
      // 
      // pnl_log_ch1f_sending
      // 
      this.pnl_log_ch1f_sending.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH1 Sending dot.
      this.pnl_log_ch1f_sending.Location = new System.Drawing.Point(8, 61);
      this.pnl_log_ch1f_sending.Name = "pnl_log_ch1f_sending";
      this.pnl_log_ch1f_sending.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch1f_sending.TabIndex = 51;
      // 
      // lb_log_ch1f_sending_t
      // 
      this.lb_log_ch1f_sending_t.AutoSize = true;
      // Caption for pnl_log_ch1f_sending.
      this.lb_log_ch1f_sending_t.Location = new System.Drawing.Point(17, 58);
      this.lb_log_ch1f_sending_t.Name = "lb_log_ch1f_sending_t";
      this.lb_log_ch1f_sending_t.Size = new System.Drawing.Size(46, 13);
      this.lb_log_ch1f_sending_t.TabIndex = 50;
      this.lb_log_ch1f_sending_t.Text = "Sending";
      // 
      // pnl_log_ch1f_connecting
      // 
      this.pnl_log_ch1f_connecting.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH1 Connecting dot.
      this.pnl_log_ch1f_connecting.Location = new System.Drawing.Point(8, 47);
      this.pnl_log_ch1f_connecting.Name = "pnl_log_ch1f_connecting";
      this.pnl_log_ch1f_connecting.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch1f_connecting.TabIndex = 51;
      // 
      // lb_log_ch1f_connecting_t
      // 
      this.lb_log_ch1f_connecting_t.AutoSize = true;
      // Caption for pnl_log_ch1f_connecting.
      this.lb_log_ch1f_connecting_t.Location = new System.Drawing.Point(17, 44);
      this.lb_log_ch1f_connecting_t.Name = "lb_log_ch1f_connecting_t";
      this.lb_log_ch1f_connecting_t.Size = new System.Drawing.Size(61, 13);
      this.lb_log_ch1f_connecting_t.TabIndex = 50;
      this.lb_log_ch1f_connecting_t.Text = "Connecting";
      // 
      // pnl_log_ch1f_connected
      // 
      this.pnl_log_ch1f_connected.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH1 Connected dot.
      this.pnl_log_ch1f_connected.Location = new System.Drawing.Point(8, 33);
      this.pnl_log_ch1f_connected.Name = "pnl_log_ch1f_connected";
      this.pnl_log_ch1f_connected.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch1f_connected.TabIndex = 51;
      // 
      // lb_log_ch1f_connected_t
      // 
      this.lb_log_ch1f_connected_t.AutoSize = true;
      // Caption for pnl_log_ch1f_connected.
      this.lb_log_ch1f_connected_t.Location = new System.Drawing.Point(17, 30);
      this.lb_log_ch1f_connected_t.Name = "lb_log_ch1f_connected_t";
      this.lb_log_ch1f_connected_t.Size = new System.Drawing.Size(59, 13);
      this.lb_log_ch1f_connected_t.TabIndex = 50;
      this.lb_log_ch1f_connected_t.Text = "Connected";
      // 
      // pnl_log_ch1f_busy
      // 
      this.pnl_log_ch1f_busy.BackColor = System.Drawing.Color.WhiteSmoke;
      // The CH1 Busy dot.
      this.pnl_log_ch1f_busy.Location = new System.Drawing.Point(8, 19);
      this.pnl_log_ch1f_busy.Name = "pnl_log_ch1f_busy";
      this.pnl_log_ch1f_busy.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_ch1f_busy.TabIndex = 49;
      // 
      // lb_log_ch1f_busy_t
      // 
      this.lb_log_ch1f_busy_t.AutoSize = true;
      // Caption for pnl_log_ch1f_busy.
      this.lb_log_ch1f_busy_t.Location = new System.Drawing.Point(17, 16);
      this.lb_log_ch1f_busy_t.Name = "lb_log_ch1f_busy_t";
      this.lb_log_ch1f_busy_t.Size = new System.Drawing.Size(30, 13);
      this.lb_log_ch1f_busy_t.TabIndex = 47;
      this.lb_log_ch1f_busy_t.Text = "Busy";
      // 
      // lb_log_ch1_msg_cnt
      // 
      this.lb_log_ch1_msg_cnt.AutoSize = true;
      // Value for the CH1 count, in the same row (376) as its caption lb_log_ch1_msg_cnt_t.
      this.lb_log_ch1_msg_cnt.Location = new System.Drawing.Point(243, 376);
      this.lb_log_ch1_msg_cnt.Name = "lb_log_ch1_msg_cnt";
      this.lb_log_ch1_msg_cnt.Size = new System.Drawing.Size(10, 13);
      this.lb_log_ch1_msg_cnt.TabIndex = 62;
      this.lb_log_ch1_msg_cnt.Text = "-";
      // 
      // lb_log_wifisig
      // 
      this.lb_log_wifisig.AutoSize = true;
      // The WiFi signal value row at 433 is 15 px below the CH4 count row, where the 14 px spacing
      // changes to 15.
      this.lb_log_wifisig.Location = new System.Drawing.Point(243, 433);
      this.lb_log_wifisig.Name = "lb_log_wifisig";
      this.lb_log_wifisig.Size = new System.Drawing.Size(10, 13);
      this.lb_log_wifisig.TabIndex = 66;
      this.lb_log_wifisig.Text = "-";
      // 
      // lb_log_ch4_msg_cnt
      // 
      this.lb_log_ch4_msg_cnt.AutoSize = true;
      // Value for the CH4 count at y 418, paired with the caption label8.
      this.lb_log_ch4_msg_cnt.Location = new System.Drawing.Point(243, 418);
      this.lb_log_ch4_msg_cnt.Name = "lb_log_ch4_msg_cnt";
      this.lb_log_ch4_msg_cnt.Size = new System.Drawing.Size(10, 13);
      this.lb_log_ch4_msg_cnt.TabIndex = 73;
      this.lb_log_ch4_msg_cnt.Text = "-";
      // 
      // lb_log_wifisig_t
      // 
      this.lb_log_wifisig_t.AutoSize = true;
      // Caption for lb_log_wifisig.
      this.lb_log_wifisig_t.Location = new System.Drawing.Point(140, 433);
      this.lb_log_wifisig_t.Name = "lb_log_wifisig_t";
      this.lb_log_wifisig_t.Size = new System.Drawing.Size(61, 13);
      this.lb_log_wifisig_t.TabIndex = 65;
      this.lb_log_wifisig_t.Text = "WiFi signal:";
      // 
      // lb_log_ch2_msg_cnt
      // 
      this.lb_log_ch2_msg_cnt.AutoSize = true;
      // Value for the CH2 count at y 390.
      this.lb_log_ch2_msg_cnt.Location = new System.Drawing.Point(243, 390);
      this.lb_log_ch2_msg_cnt.Name = "lb_log_ch2_msg_cnt";
      this.lb_log_ch2_msg_cnt.Size = new System.Drawing.Size(10, 13);
      this.lb_log_ch2_msg_cnt.TabIndex = 63;
      this.lb_log_ch2_msg_cnt.Text = "-";
      // 
      // lb_log_ch3_msg_cnt
      // 
      this.lb_log_ch3_msg_cnt.AutoSize = true;
      // Value for the CH3 count at y 404.
      this.lb_log_ch3_msg_cnt.Location = new System.Drawing.Point(243, 404);
      this.lb_log_ch3_msg_cnt.Name = "lb_log_ch3_msg_cnt";
      this.lb_log_ch3_msg_cnt.Size = new System.Drawing.Size(10, 13);
      this.lb_log_ch3_msg_cnt.TabIndex = 64;
      this.lb_log_ch3_msg_cnt.Text = "-";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      // label8 is the CH4 count caption. It fills the x 140 slot in the row at 418, next to
      // lb_log_ch4_msg_cnt.
      this.label8.Location = new System.Drawing.Point(140, 418);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(71, 13);
      this.label8.TabIndex = 72;
      this.label8.Text = "CH4 msg cnt:";
      // 
      // tp_log_modem
      // 
      this.tp_log_modem.Controls.Add(this.lb_log_curr_so_idx_t);
      this.tp_log_modem.Controls.Add(this.lb_log_curr_so_idx);
      this.tp_log_modem.Controls.Add(this.gbx_log_ss2);
      this.tp_log_modem.Controls.Add(this.gbx_log_s4);
      this.tp_log_modem.Controls.Add(this.gbx_log_s3);
      this.tp_log_modem.Controls.Add(this.gbx_log_ctrl);
      this.tp_log_modem.Controls.Add(this.gbx_log_stat);
      this.tp_log_modem.Controls.Add(this.gbx_log_s1);
      this.tp_log_modem.Controls.Add(this.gbx_log_s2);
      this.tp_log_modem.Controls.Add(this.gbx_log_ss);
      this.tp_log_modem.Location = new System.Drawing.Point(4, 22);
      this.tp_log_modem.Name = "tp_log_modem";
      this.tp_log_modem.Padding = new System.Windows.Forms.Padding(3);
      // Same 312 x 484 client size as tp_log_rep. Both pages are sized by tabControl1.
      this.tp_log_modem.Size = new System.Drawing.Size(312, 484);
      // TabIndex 0 is lower than Reporting's 1, but the strip still shows this page second because
      // it was added to tabControl1 second.
      this.tp_log_modem.TabIndex = 0;
      this.tp_log_modem.Text = "Modem";
      this.tp_log_modem.UseVisualStyleBackColor = true;
      // 
      // lb_log_curr_so_idx_t
      // 
      this.lb_log_curr_so_idx_t.AutoSize = true;
      // Caption at x 220 and value at x 288, both on y 165. The value's starting width of 10 ends
      // at 298, inside the 312 px page.
      this.lb_log_curr_so_idx_t.Location = new System.Drawing.Point(220, 165);
      this.lb_log_curr_so_idx_t.Name = "lb_log_curr_so_idx_t";
      this.lb_log_curr_so_idx_t.Size = new System.Drawing.Size(58, 13);
      this.lb_log_curr_so_idx_t.TabIndex = 52;
      this.lb_log_curr_so_idx_t.Text = "Current so:";
      // 
      // lb_log_curr_so_idx
      // 
      this.lb_log_curr_so_idx.AutoSize = true;
      this.lb_log_curr_so_idx.Location = new System.Drawing.Point(288, 165);
      this.lb_log_curr_so_idx.Name = "lb_log_curr_so_idx";
      this.lb_log_curr_so_idx.Size = new System.Drawing.Size(10, 13);
      this.lb_log_curr_so_idx.TabIndex = 61;
      // Starts as "-" like the other value labels.
      this.lb_log_curr_so_idx.Text = "-";
      // 
      // gbx_log_ss2
      // 
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_checking);
      this.gbx_log_ss2.Controls.Add(this.label27);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_connerr);
      this.gbx_log_ss2.Controls.Add(this.label28);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_connected);
      this.gbx_log_ss2.Controls.Add(this.label29);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_created);
      this.gbx_log_ss2.Controls.Add(this.label30);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_tcp);
      this.gbx_log_ss2.Controls.Add(this.label31);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_ackonsend);
      this.gbx_log_ss2.Controls.Add(this.label32);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_send);
      this.gbx_log_ss2.Controls.Add(this.label33);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_disconn);
      this.gbx_log_ss2.Controls.Add(this.label34);
      this.gbx_log_ss2.Controls.Add(this.pnl_log_sos2_connect);
      this.gbx_log_ss2.Controls.Add(this.label35);
      // 338 + 146 = 484, so the bottom edge of the box lands exactly on the bottom of the 484-high
      // Modem page. Making the box taller would push it past the page edge.
      this.gbx_log_ss2.Location = new System.Drawing.Point(209, 338);
      this.gbx_log_ss2.Name = "gbx_log_ss2";
      this.gbx_log_ss2.Size = new System.Drawing.Size(97, 146);
      this.gbx_log_ss2.TabIndex = 58;
      this.gbx_log_ss2.TabStop = false;
      this.gbx_log_ss2.Text = "Server socket 2";
      // 
      // pnl_log_sos2_checking
      // 
      this.pnl_log_sos2_checking.BackColor = System.Drawing.Color.WhiteSmoke;
      // Reading upward from this bottom dot, the dots are at 131, 117, 104, 90 and 76. The steps
      // are 14 px, except 13 between 117 and 104, and each caption sits 3 px above its dot.
      this.pnl_log_sos2_checking.Location = new System.Drawing.Point(8, 131);
      this.pnl_log_sos2_checking.Name = "pnl_log_sos2_checking";
      this.pnl_log_sos2_checking.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_sos2_checking.TabIndex = 51;
      // 
      // label27
      // 
      this.label27.AutoSize = true;
      // Caption for pnl_log_sos2_checking, at 128 = 131 - 3.
      this.label27.Location = new System.Drawing.Point(17, 128);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(52, 13);
      this.label27.TabIndex = 50;
      this.label27.Text = "Checking";
      // 
      // pnl_log_sos2_connerr
      // 
      this.pnl_log_sos2_connerr.BackColor = System.Drawing.Color.WhiteSmoke;
      // The "Conn err" dot at y 117.
      this.pnl_log_sos2_connerr.Location = new System.Drawing.Point(8, 117);
      this.pnl_log_sos2_connerr.Name = "pnl_log_sos2_connerr";
      this.pnl_log_sos2_connerr.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_sos2_connerr.TabIndex = 51;
      // 
      // label28
      // 
      this.label28.AutoSize = true;
      // Caption for pnl_log_sos2_connerr, at 114 = 117 - 3.
      this.label28.Location = new System.Drawing.Point(17, 114);
      this.label28.Name = "label28";
      this.label28.Size = new System.Drawing.Size(47, 13);
      this.label28.TabIndex = 50;
      this.label28.Text = "Conn err";
      // 
      // pnl_log_sos2_connected
      // 
      this.pnl_log_sos2_connected.BackColor = System.Drawing.Color.WhiteSmoke;
      // The Connected dot at y 104, 13 px above the conn-err dot.
      this.pnl_log_sos2_connected.Location = new System.Drawing.Point(8, 104);
      this.pnl_log_sos2_connected.Name = "pnl_log_sos2_connected";
      this.pnl_log_sos2_connected.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_sos2_connected.TabIndex = 51;
      // 
      // label29
      // 
      this.label29.AutoSize = true;
      // Caption for pnl_log_sos2_connected.
      this.label29.Location = new System.Drawing.Point(17, 101);
      this.label29.Name = "label29";
      this.label29.Size = new System.Drawing.Size(59, 13);
      this.label29.TabIndex = 50;
      this.label29.Text = "Connected";
      // 
      // pnl_log_sos2_created
      // 
      this.pnl_log_sos2_created.BackColor = System.Drawing.Color.WhiteSmoke;
      // The Created dot at y 90.
      this.pnl_log_sos2_created.Location = new System.Drawing.Point(8, 90);
      this.pnl_log_sos2_created.Name = "pnl_log_sos2_created";
      this.pnl_log_sos2_created.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_sos2_created.TabIndex = 51;
      // 
      // label30
      // 
      this.label30.AutoSize = true;
      // Caption for pnl_log_sos2_created.
      this.label30.Location = new System.Drawing.Point(17, 87);
      this.label30.Name = "label30";
      this.label30.Size = new System.Drawing.Size(44, 13);
      this.label30.TabIndex = 50;
      this.label30.Text = "Created";
      // 
      // pnl_log_sos2_tcp
      // 
      this.pnl_log_sos2_tcp.BackColor = System.Drawing.Color.WhiteSmoke;
      // The dot for pnl_log_sos2_tcp at y 76.
      this.pnl_log_sos2_tcp.Location = new System.Drawing.Point(8, 76);
      this.pnl_log_sos2_tcp.Name = "pnl_log_sos2_tcp";
      this.pnl_log_sos2_tcp.Size = new System.Drawing.Size(8, 8);
      this.pnl_log_sos2_tcp.TabIndex = 51;
      // 
      // label31
      // 
      this.label31.AutoSize = true;
      // label31 is the caption for pnl_log_sos2_tcp, 3 px above that dot at 76, in the same x 17
      // column as the other captions in the box.
      this.label31.Location = new System.Drawing.Point(17, 73);
      this.label31.Name = "label31";
      this.label31.Size = new System.Drawing.Size(28, 13);
      this.label31.TabIndex = 50;
    }
  }
}
