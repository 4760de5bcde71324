/*
 * Runs the production test mode against a production server process and the device process,
 * covering the pass, fail and no-operator paths. Production builds the App with test mode and the
 * server's port. It then waits until two operators and two orders are listed and the jig values
 * are read, so each test starts from a loaded screen. Start picks the first operator and order,
 * and AnswerLed answers the LED question in the dialog. Results are read from the progress box
 * colour and text, the printed label text and the lines the server records.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WL800_Loader.Tests
{
    public class ProductionTestJobsTests
    {
        static App Production(ProdServerProcess db)
        {
            App app = new App("NO_WIFI:1", "TEST_MODE:1", "TEST_MODULE:WLANP", "TEST_MODE_SO_TO:5", "DB_SERVER:127.0.0.1", "DB_SERVER_NR:" + db.Port);
            Assert.True(Pump.Until(() => app.Get<ComboBox>("cbx_test_auto_operator").Items.Count == 2 && app.Get<CheckedListBox>("chbl_test_auto_uzsakymai").Items.Count == 2));
            // The jig voltage is compared exactly to 13.0f, and a nonzero info_prt_max_size shows
            // the device limits have been read.
            Assert.True(Pump.Until(() => app.Get<bool>("info_tst_cr2_on") && app.Get<float>("info_tst_cr2_in_volt") == 13.0f && app.Get<ushort>("info_prt_max_size") != 0));
            return app;
        }

        static void Start(App app)
        {
            app.Get<ComboBox>("cbx_test_auto_operator").SelectedIndex = 0;
            app.Get<CheckedListBox>("chbl_test_auto_uzsakymai").SetItemChecked(0, true);
            app.Click("btn_tst_auto_start");
        }

        static void AnswerLed(App app)
        {
            // The dialog field is reused, so it must be both non-null and visible. The 60-second
            // limit covers the test steps run before the LED question.
            Assert.True(Pump.Until(() => app.Get<WifiDialogue>("wfd") != null && app.Get<WifiDialogue>("wfd").Visible, 60000));
            WifiDialogue d = app.Get<WifiDialogue>("wfd");
            Assert.Equal("Ar sviecia LED?", Dialog.Ctl<Label>(d, "lb_text").Text);
            Dialog.Ctl<Button>(d, "btn_retry").PerformClick();
        }

        [Fact]
        public void Usb_profile_passes_prints_the_label_and_records_work_and_history()
        {
            using (ProdServerProcess db = new ProdServerProcess())
            using (DeviceProcess dev = new DeviceProcess())
            using (App app = Production(db))
            {
                // The first order line shows "(5/10)" before the run and "(4/10)" after a pass.
                Assert.StartsWith("L-1001 WLANP UAB Sauga (5/10)", app.Get<CheckedListBox>("chbl_test_auto_uzsakymai").Items[0].ToString());
                Start(app);
                AnswerLed(app);
                RichTextBox progress = app.Get<RichTextBox>("rtb_test_auto");
                // The progress text is passed as the failure message, so a timeout shows how far
                // the run got.
                Assert.True(Pump.Until(() => progress.BackColor == Color.LawnGreen, 60000), progress.Text);
                Assert.Contains("TESTAS SEKMINGAS", progress.Text);
                app.Click("btn_test_auto_print");
                string label = app.Get<RichTextBox>("rtb_test_auto_devinfo").Text;
                Assert.Contains("LABEL:", label);
                Assert.Contains("WLANP-100", label);
                Assert.Contains("100200", label);
                // db.Lines is filled by the server process's reader, so it is locked while
                // counting. The "work" line comes first and the "history" line second.
                Assert.True(Pump.Until(() => { lock (db.Lines) return db.Lines.Count == 2; }));
                Assert.StartsWith("work: {\"lydNr\":\"L-1001\",\"tstNr\":1,\"darb\":\"Jonas\",\"sn\":100200", db.Lines[0]);
                Assert.StartsWith("history: {\"sn\":100200", db.Lines[1]);
                // The history entry ends with the progress log joined by escaped "\n" sequences
                // inside the JSON string.
                Assert.EndsWith("\\nTesto pabaiga.. OK\\nTESTAS SEKMINGAS\\n\"}", db.Lines[1]);
                CheckedListBox orders = app.Get<CheckedListBox>("chbl_test_auto_uzsakymai");
                Assert.StartsWith("L-1001 WLANP UAB Sauga (4/10)", orders.Items[0].ToString());
                // The order stays checked after a pass.
                Assert.True(orders.GetItemChecked(0));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void Missing_input_fails_and_the_error_label_prints_the_failure()
        {
            using (ProdServerProcess db = new ProdServerProcess())
            using (DeviceProcess dev = new DeviceProcess("--inputs 0F"))
            using (App app = Production(db))
            {
                Start(app);
                RichTextBox progress = app.Get<RichTextBox>("rtb_test_auto");
                Assert.True(Pump.Until(() => progress.BackColor == Color.Salmon, 60000), progress.Text);
                Assert.Contains("CLK IN iejimas.. KLAIDA", progress.Text);
                app.Click("btn_tst_auto_print_err");
                string label = app.Get<RichTextBox>("rtb_test_auto_devinfo").Text;
                Assert.Contains("KLAIDA", label);
                Assert.Contains("CLK IN iejimas: laikas baigesi", label);
                Assert.Empty(db.Lines);
            }
        }

        [Fact]
        public void Start_without_an_operator_asks_for_one()
        {
            using (ProdServerProcess db = new ProdServerProcess())
            using (DeviceProcess dev = new DeviceProcess())
            using (App app = Production(db))
            {
                // Start is clicked without choosing an operator. This raises a single message and
                // leaves gc_test_mode_step at -1.
                app.Click("btn_tst_auto_start");
                Assert.True(Pump.Until(() => app.Messages.Count == 1));
                Assert.Equal("Pasirinkite operatoriu", app.Messages[0]);
                Assert.Equal(-1, app.Get<int>("gc_test_mode_step"));
            }
        }
    }
}
