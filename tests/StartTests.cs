/*
 * Checks which main-window tabs appear for three sets of settings lines. App writes each set to
 * the settings file before building the window, and each App is disposed before the next starts.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WL800_Loader.Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_window_shows_the_tabs_the_settings_select()
        {
            using (App app = new App("NO_WIFI:1"))
            {
                Assert.Contains("tp_ip", app.Tabs);
                Assert.DoesNotContain("tp_test", app.Tabs);
                Assert.DoesNotContain("tp_test_auto", app.Tabs);
                Assert.DoesNotContain("tp_log", app.Tabs);
                Assert.Empty(app.Messages);
            }
            // With test mode on, only the automatic test tab remains, and the module name from the
            // settings reaches CoreFunc.
            using (App app = new App("NO_WIFI:1", "TEST_MODE:1", "TEST_MODULE:WLANP"))
            {
                Assert.Equal(new[] { "tp_test_auto" }, app.Tabs);
                Assert.Equal("WLANP", app.C.gc_test_module_name);
            }
            using (App app = new App("NO_WIFI:1", "MODEM_UPG_MODE:1", "SHOW_LOG_TAB:1", "SHOW_TEST_TAB:1"))
            {
                Assert.Subset(app.Tabs.ToHashSet(), new[] { "tp_test", "tp_log", "tp_modem_upg" }.ToHashSet());
                Assert.DoesNotContain("tp_ip", app.Tabs);
            }
        }
    }
}
