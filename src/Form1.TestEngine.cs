/*
 * Runs the automatic production test as a list of steps, one tick at a time. TestInit rebuilds the
 * list from the chosen profile TProf: connection, test settings, test mode, then only the outputs,
 * inputs, button, modem and Wi-Fi checks the profile enables, then leaving test mode. TestProcess
 * is called repeatedly with gc_test_mode_step as the cursor. It starts the current step, checks
 * its condition each tick, repeats its start routine on a timeout, and moves on when the condition
 * holds. A failure or abort stops the run through TestFailedNew, and passing the last step calls
 * TestPassedNew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        #region test engine

        /// <summary>
        /// A step that sends a test command while the link is free, repeats it every two seconds
        /// and passes when the device reports the expected state.
        /// </summary>
        private TestStep CmdStep(string text, string cmd, Func<bool> ok)
        {
            TestStep s = new TestStep(text, ok, () => { if (ComStateIDLE()) SendCmd(cmd); return 0; }, null, null, 1, c.gc_test_mode_so_to, 0, 0);
            s.RetryCount = 4;
            return s;
        }

        /// <summary>
        /// A step that asks the operator a question in the dialog; Cancel (or NE) fails it.
        /// </summary>
        private TestStep AskStep(string text, string question, string cmd, Func<bool> ok, bool led)
        {
            return new TestStep(text, ok, () =>
            {
                // These flags are cleared first so that an answer from an earlier dialog cannot
                // satisfy this step's condition.
                ledon = ledoff = mygtfail = false;
                if (cmd != null && ComStateIDLE()) SendCmd(cmd);
                // A new dialog is made each time the step starts or restarts, and wfd points at
                // the newest one for CloseWfd.
                wfd = new WifiDialogue();
                if (led)
                {
                    wfd.CancelCallback += wfd_led_no;
                    wfd.RetryCallback += wfd_led_yes;
                    wfd.SetBtnNames("NE", "OK", "TAIP");
                    wfd.ShowRetry(true);
                }
                else
                {
                    wfd.CancelCallback += wfd_mygt_cancel;
                    wfd.ShowRetry(false);
                }
                wfd.ShowCustomLabel(question);
                wfd.Show(this);
                return 0;
            }, CloseWfd, CloseWfd, 1, c.gc_test_mode_so_to * 2, 0, 0);
        }

        private int CloseWfd()
        {
            // The operator may already have closed the dialog, so a disposed form is not closed
            // again.
            if (wfd != null && !wfd.IsDisposed) wfd.Close();
            return 0;
        }

        /// <summary>
        /// Builds the steps for the chosen profile. Timeouts are in 500 ms ticks.
        /// </summary>
        private void TestInit()
        {
            // Clearing the list and the failure state lets each run start from scratch.
            test_steps.Clear();
            test_step_failed = -1;
            test_failed_msg = "";
            connected_over_ip_for_test = false;
            int to = c.gc_test_mode_so_to;

            // The device counts as connected only once its info has arrived with a nonzero
            // partition size and SN. A USB profile switches the link mode itself.
            test_steps.Add(new TestStep("Jungiamasi prie " + TProf.name + (TProf.usb ? " (USB)" : " (COM)"),
                () => gc_dev_connected && gc_dev_info_received && info_prt_max_size != 0 && info_sn != 0,
                () => { if (TProf.usb) cbx_comm_mode.SelectedIndex = COM_MODE_USB; return 0; },
                () =>
                {
                    rtb_test_auto_devinfo.Text = lb_d_dev.Text + "\n" + lb_d_sn.Text + "\n" + lb_d_modem.Text;
                    return 0;
                }, null, 1, to, 0, 0));

            // A template that fails to load marks this step Aborted, and the next tick of
            // TestProcess ends the run as aborted.
            test_steps.Add(new TestStep("Rasomi testo nustatymai (" + TProf.template_name + ")", () => ComStateIDLE() && gc_comstate == COM_STATE.IDLE,
                () => { if (!LoadSettingsFromFile(TProf.template_name)) GetCurrentTestStep().Aborted = true; return 0; },
                null, null, 1, to, 0, 0));

            test_steps.Add(CmdStep("Testo rezimas", "0600 0000 01", () => info_tst_mode == 1));

            string[] out_names = { "OUT1", "DAT OUT" };
            bool[] out_used = { TProf.out1, TProf.dat_out };
            for (int i = 0; i < out_names.Length; i++)
            {
                if (!out_used[i]) continue;
                // The copy is needed because every lambda would otherwise share the loop variable
                // i, which ends at 2 and would index past info_tst_outs. For DAT OUT, o = 1 gives
                // the command 0600 0001 0001 0000 01.
                int o = i;
                test_steps.Add(CmdStep(out_names[o] + " ijungimas", "0600 0001 000" + o + " 0000 01", () => info_tst_outs[o]));
                test_steps.Add(CmdStep(out_names[o] + " isjungimas", "0600 0001 000" + o + " 0000 00", () => !info_tst_outs[o]));
            }

            // Inputs as the device reports them: 0 IN1, 1 IN2, 2 button, 3 DAT IN, 4 CLK.
            string[] in_names = { "IN1", "IN2", "", "DAT IN", "CLK IN" };
            // Index 2, the button, is never checked here because it needs the operator and gets
            // its own dialog step below.
            bool[] in_used = { TProf.in1, TProf.in2, false, TProf.dat_in, TProf.clk_in };
            for (int i = 0; i < in_names.Length; i++)
            {
                if (!in_used[i]) continue;
                int n = i;
                test_steps.Add(new TestStep(in_names[n] + " iejimas", () => info_tst_ins[n], () => 0, null, null, 1, to, 0, 0));
            }

            if (TProf.button)
                test_steps.Add(AskStep("Mygtukas", "Paspauskite modulio mygtuka", null, () => info_tst_ins[2], false));

            test_steps.Add(AskStep("LED", "Ar sviecia LED?", "0600 0001 0002 0000 01", () => ledon, true));

            // This passes when the measured supply is within 0.5 V of the reference. For example,
            // 12.3 against 12.0 passes and 12.6 fails.
            test_steps.Add(new TestStep("Maitinimo itampa", () => Math.Abs(info_tst_voltage_f - info_tst_cr2_in_volt) <= 0.5f, () => 0, null, null, 1, to, 0, 0));

            if (!string.IsNullOrEmpty(TProf.modem_name))
                test_steps.Add(new TestStep("Modemas " + TProf.modem_name, () => info_modem.Contains(TProf.modem_name), () => 0, null, null, 1, to, 0, 0));

            if (TProf.wifi && TProf.useAP)
            {
                test_steps.Add(CmdStep("WiFi AP ijungimas", "0600 0006 01", () => info_ap_active));
                // The condition also records the IP link in connected_over_ip_for_test. The start
                // routine scans for networks and hands the first one found to the background
                // connect unless that worker is still busy.
                TestStep ap = new TestStep("Jungiamasi per WiFi AP", () => connected_over_ip_for_test = c.MyIpIf.ready, () =>
                {
                    if (bw_waitForConnectionToWL800AP.IsBusy) return 0;
                    c.WifiScan(null);
                    c.WifiCollectScaned();
                    if (c.wifis.Count > 0)
                        bw_waitForConnectionToWL800AP.RunWorkerAsync(new List<object>() { c.wifis[0], null, c.gc_port });
                    return 0;
                }, () => { c.MyIpIf.Disconnect(); return 0; }, null, 1, to * 2, 0, 0);
                ap.RetryCount = 20;
                test_steps.Add(ap);
            }
            else if (TProf.wifi)
            {
                test_steps.Add(CmdStep("WiFi ijungimas", "0600 0009 01", () => info_force_wifi_active));
                test_steps.Add(CmdStep("WiFi isjungimas", "0600 0009 00", () => !info_force_wifi_active));
            }

            test_steps.Add(CmdStep("Testo pabaiga", "0600 0000 00", () => info_tst_mode == 0));
        }

        /// <summary>
        /// Runs one tick of the current step and returns the text to add to the progress box.
        /// </summary>
        private string TestProcess()
        {
            // An out-of-range cursor means no run is active, so the tick does nothing.
            if (gc_test_mode_step < 0 || gc_test_mode_step >= test_steps.Count)
                return "";
            TestStep s = test_steps[gc_test_mode_step];

            if (s.Aborted)
            {
                s.TimeoutRutine?.Invoke();
                test_step_failed = gc_test_mode_step;
                TestFailedNew(s.Text + ": nutraukta");
                return " NUTRAUKTA\n";
            }

            if (!s.Started)
            {
                // Delay counts ticks before the start. With DelayBeforeStart 0 the step starts on
                // its first tick, and with 2 it starts on the third.
                if (s.Delay++ < s.DelayBeforeStart)
                    return "";
                s.Started = true;
                s.Current = true;
                s.TryCnt = 1;
                s.Time = 0;
                s.StartRutine?.Invoke();
                return s.Text + "..";
            }

            // The condition is first checked on the tick after the start routine runs.
            if (s.ConditionCheckRutine())
            {
                s.Passed = true;
                s.Current = false;
                s.DoneRutine?.Invoke();
                gc_test_mode_step++;
                if (gc_test_mode_step >= test_steps.Count)
                {
                    // The finished run is shown before TestPassedNew records it in the history.
                    rtb_test_auto.Text = prog_txt += " OK\nTESTAS SEKMINGAS\n";
                    TestPassedNew();
                    return "";
                }
                return " OK\n";
            }

            // Time counts ticks since the last start. With Timeout 10 and TryMaxCnt 1, the tenth
            // tick that finds the condition false fails the step.
            if (++s.Time >= s.Timeout)
            {
                s.TimeoutRutine?.Invoke();
                // A repeat calls the timeout routine first and then the start routine again with a
                // fresh tick count.
                if (s.TryCnt < s.TryMaxCnt)
                {
                    s.TryCnt++;
                    s.Time = 0;
                    s.StartRutine?.Invoke();
                    return " kartojama..";
                }
                test_step_failed = gc_test_mode_step;
                TestFailedNew(s.Text + ": laikas baigesi");
                return " KLAIDA\n";
            }

            // Between timeouts, a step with RetryCount set may resend its start routine whenever
            // RetryNow allows it.
            if (s.RetryCount > 0 && s.RetryNow(this))
                s.StartRutine?.Invoke();
            return "";
        }

        #endregion
    }
}
