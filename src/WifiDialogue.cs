using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WL800_Loader
{
    /// <summary>
    /// A small modeless dialog used to pick a found device network, to type a device address, or
    /// to show a progress text or a question with Cancel / OK / Retry. Cancel closes it; OK passes
    /// the chosen list line's index or the typed address; the caller closes it otherwise.
    /// </summary>
    public class WifiDialogue : Form
    {
        public delegate void OkEventHandler(string rez);
        public delegate void CancelkEventHandler();
        public delegate void RetryEventHandler();
        public event OkEventHandler OKCallback;
        public event CancelkEventHandler CancelCallback;
        public event RetryEventHandler RetryCallback;

        Label lb_text = new Label();
        ListBox lbx_list = new ListBox();
        TextBox tb_ip = new TextBox();
        Button btn_cancel = new Button();
        Button btn_ok = new Button();
        Button btn_retry = new Button();

        public WifiDialogue()
        {
            Text = "WiFi";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 200);

            lb_text.Location = new Point(12, 12);
            lb_text.Size = new Size(336, 40);
            lbx_list.Location = new Point(12, 55);
            lbx_list.Size = new Size(336, 95);
            lbx_list.Visible = false;
            lbx_list.DoubleClick += (s, e) => btn_ok.PerformClick();
            tb_ip.Location = new Point(12, 60);
            tb_ip.Size = new Size(200, 20);
            tb_ip.Visible = false;

            btn_cancel.Text = "Cancel";
            btn_ok.Text = "OK";
            btn_retry.Text = "Retry";
            btn_cancel.Location = new Point(12, 162);
            btn_ok.Location = new Point(143, 162);
            btn_retry.Location = new Point(273, 162);
            btn_ok.Visible = false;
            btn_cancel.Click += (s, e) =>
            {
                CancelCallback?.Invoke();
                Close();
            };
            btn_ok.Click += (s, e) =>
            {
                if (tb_ip.Visible)
                    OKCallback?.Invoke(tb_ip.Text.Trim());
                else if (lbx_list.SelectedIndex >= 0)
                    OKCallback?.Invoke(lbx_list.SelectedIndex.ToString());
            };
            btn_retry.Click += (s, e) => RetryCallback?.Invoke();

            Controls.AddRange(new Control[] { lb_text, lbx_list, tb_ip, btn_cancel, btn_ok, btn_retry });
            AcceptButton = btn_ok;
        }

        public void ShowCustomLabel(string text)
        {
            lb_text.Text = text;
        }

        public void SetupWL800List(List<string> list)
        {
            lbx_list.Items.Clear();
            foreach (string s in list)
                lbx_list.Items.Add(s);
            if (list.Count > 0)
                lbx_list.SelectedIndex = 0;
            lb_text.Text = list.Count > 0 ? "Select device:" : "No device found.";
            lbx_list.Visible = true;
            btn_ok.Visible = list.Count > 0;
        }

        public void ShowDirectConn(string ip)
        {
            lb_text.Text = "Device IP address:";
            tb_ip.Text = ip;
            tb_ip.Visible = true;
            btn_ok.Visible = true;
        }

        public void SetBtnNames(string cancel, string ok, string retry)
        {
            btn_cancel.Text = cancel;
            btn_ok.Text = ok;
            btn_retry.Text = retry;
        }

        public void ShowRetry(bool show)
        {
            btn_retry.Visible = show;
        }

        public void SetFocusRetry()
        {
            btn_retry.Focus();
        }
    }
}
