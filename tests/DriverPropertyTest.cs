//============================================================================
// Tests of the driver's pages, name and summaries, reaching each page through
// DriverProperty as the host does.
//============================================================================
using System;
using System.Windows.Forms;
using NUnit.Framework;

using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP.Tests
{
    [TestFixture]
    public class DriverPropertyTest
    {
        private DriverProperty m_Property;
        private DriverAPI m_api;

        [SetUp]
        public void SetUp()
        {
            // A new DriverProperty for each test keeps settings from leaking between tests. m_api
            // is the object that every page of driver 1 binds to, as the check at 782 requires.
            m_Property = new DriverProperty();
            m_api = m_Property.DriverAPIs(1);
        }

        //============================================================================
        /// <summary>
        /// The page of the group, initialized as the host does for a device-item page.
        /// </summary>
        //============================================================================
        private DriverControl Page(string strGroup)
        {
            // A group with no page yields null here rather than an exception, because casting null
            // succeeds.
            DriverControl objPage = (DriverControl)m_Property.NewGUI(1, strGroup);
            // Device-item pages get the same ControlInitialize call as in the example program, so
            // tests and host build pages the same way.
            if (objPage is DeviceControl)
            {
                ((DeviceControl)objPage).ControlInitialize(strGroup, Convert.ToUInt16(m_api["dev,model"]), (string)m_api["dev,address"]);
            }
            return objPage;
        }

        private object[] DeviceItems(string strGroup, int nModel)
        {
            // The model must be stored before Page runs because ControlInitialize reads it. An int
            // works as well as text through Convert.ToUInt16.
            m_api["dev,model"] = nModel;
            ComboBox ControlComboDeviceType = (ComboBox)Page(strGroup).ControlGet("ComboDeviceType");
            object[] items = new object[ControlComboDeviceType.Items.Count];
            ControlComboDeviceType.Items.CopyTo(items, 0);
            return items;
        }

        [Test]
        public void NameAndMakerComeFromTheStringResource()
        {
            Assert.AreEqual("BCAP", m_Property.GetPropertyName(1));
            Assert.AreEqual("MELDAVEL", m_Property.GetPropertyMakerName(1));
        }

        [Test]
        public void NewGUIGivesEachGroupItsPage()
        {
            Assert.IsInstanceOf<PortLANControl>(m_Property.NewGUI(1, "guiportlan"));
            Assert.IsInstanceOf<MachineLanControl>(m_Property.NewGUI(1, "guimachinelan"));
            foreach (string strGroup in new string[] { "guibitdevice", "guiworddevice", "guidsystemdevice" })
            {
                DriverControl objPage = (DriverControl)m_Property.NewGUI(1, strGroup);
                Assert.IsInstanceOf<DeviceControl>(objPage);
                Assert.AreEqual(strGroup, objPage.Group);
                Assert.AreSame(m_api, objPage.DriverAPIs);
            }
            Assert.IsNull(m_Property.NewGUI(1, "nosuchgroup"));
        }

        [Test]
        public void PortLanPageLoadsAndSavesTheLanKeys()
        {
            // All values start as text. After a save, the auto-port state is expected back as the
            // bool false, not the text "False".
            m_api["[lan],portauto"] = "True";
            m_api["[lan],myport"] = "1025";
            m_api["[lan],timeout"] = "5";
            m_api["[lan],txwait"] = "20";
            DriverControl objPage = Page("guiportlan");
            objPage.DoDataExchange(false);
            Assert.IsTrue(((CheckBox)objPage.ControlGet("chAutoAlloc")).Checked);
            Assert.AreEqual("1025", objPage.ControlGet("udMyPort").Text);
            Assert.AreEqual("5", objPage.ControlGet("udTimeout").Text);

            ((CheckBox)objPage.ControlGet("chAutoAlloc")).Checked = false;
            objPage.ControlGet("udMyPort").Text = "2000";
            Assert.AreEqual(0, objPage.DoDataExchange(true));
            Assert.AreEqual(false, m_api["[lan],portauto"]);
            Assert.AreEqual("2000", m_api["[lan],myport"]);
            Assert.AreEqual("5", m_api["[lan],timeout"]);
            // "[lan],retry" was never set, so the saved "0" comes from the up-down control's
            // starting value of 0.
            Assert.AreEqual("0", m_api["[lan],retry"]);
            Assert.AreEqual("20", m_api["[lan],txwait"]);
        }

        [Test]
        public void TimeoutOutsideTheRangeOrClearedGoesBackToTheLastAcceptedValue()
        {
            m_api["[lan],timeout"] = "5";
            DriverControl objPage = Page("guiportlan");
            objPage.DoDataExchange(false);
            Control ControludTimeout = objPage.ControlGet("udTimeout");

            // Too-large and empty entries are expected to leave the stored timeout at its last
            // value of "5" instead of being written.
            ControludTimeout.Text = "200";
            objPage.DoDataExchange(true);
            Assert.AreEqual("5", m_api["[lan],timeout"]);

            ControludTimeout.Text = "1000";
            objPage.DoDataExchange(true);
            Assert.AreEqual("5", m_api["[lan],timeout"]);

            ControludTimeout.Text = "";
            objPage.DoDataExchange(true);
            Assert.AreEqual("5", m_api["[lan],timeout"]);
        }

        [Test]
        public void MachineLanPageLoadsAndSavesTheNodeKeys()
        {
            m_api["[node],ipaddr"] = "127.0.0.1";
            m_api["[node],port"] = "5007";
            DriverControl objPage = Page("guimachinelan");
            objPage.DoDataExchange(false);
            Assert.AreEqual("127.0.0.1", objPage.ControlGet("txtIPAddress").Text);
            Assert.AreEqual("5007", objPage.ControlGet("udPort").Text);

            objPage.ControlGet("txtIPAddress").Text = "127.0.0.2";
            objPage.ControlGet("udPort").Text = "5008";
            Assert.AreEqual(0, objPage.DoDataExchange(true));
            Assert.AreEqual("127.0.0.2", m_api["[node],ipaddr"]);
            Assert.AreEqual("5008", m_api["[node],port"]);
        }

        [Test]
        public void SummariesHoldTheStoredSettingsOfTheirPage()
        {
            m_api["[node],ipaddr"] = "127.0.0.1";
            m_api["[node],port"] = "5007";
            m_api["[lan],myport"] = "1025";
            m_api["[lan],timeout"] = "5";
            // The node summary is compared exactly, while the LAN summary is only searched for a
            // substring, since the LAN page also reports its other keys. No summary is expected
            // for the device key.
            Assert.AreEqual("[node],ipaddr=127.0.0.1, [node],port=5007", m_Property.GetPropertySummary(1, "[node,summary]"));
            StringAssert.Contains("[lan],myport=1025, [lan],timeout=5", (string)m_Property.GetPropertySummary(1, "[lan,summary]"));
            Assert.IsNull(m_Property.GetPropertySummary(1, "[dev,summary]"));
        }

        [Test]
        public void DevicePagesListTheItemsOfTheGroupForTheModel()
        {
            // Each model has a different first bit item, but both lists end with PREFRESH.
            // PREFRESH is the bit item that DriverAPI.GetDefaultAddress gives for mode 1.
            Assert.AreEqual(new object[] { "REBOOT", "PREFRESH" }, DeviceItems("guibitdevice", 0));
            Assert.AreEqual(new object[] { "GIVEARM", "PREFRESH" }, DeviceItems("guibitdevice", 1));
            Assert.AreEqual(new object[] { "I" }, DeviceItems("guidsystemdevice", 1));

            object[] rc7m = DeviceItems("guiworddevice", 0);
            object[] rc8 = DeviceItems("guiworddevice", 1);
            // Model 1 lists 43 word items against 32 for model 0. It adds TAKEARM, MSKIP, VARLEN
            // and RBTNAME and drops SPDCNF and AUTO.
            Assert.AreEqual(32, rc7m.Length);
            Assert.AreEqual(43, rc8.Length);
            Assert.Contains("SPDCNF", rc7m);
            Assert.Contains("AUTO", rc7m);
            CollectionAssert.DoesNotContain(rc7m, "TAKEARM");
            CollectionAssert.IsSubsetOf(new object[] { "TAKEARM", "MSKIP", "VARLEN", "RBTNAME" }, rc8);
            CollectionAssert.DoesNotContain(rc8, "SPDCNF");
            CollectionAssert.DoesNotContain(rc8, "AUTO");
        }

        [Test]
        public void DevicePageLoadsAndSavesTheAddress()
        {
            // "P5" is split into type "P" and address "5". Saving with address "7" joins them back
            // into "P7".
            m_api["dev,model"] = 1;
            m_api["dev,address"] = "P5";
            DriverControl objPage = Page("guiworddevice");
            Assert.AreEqual(0, objPage.DoDataExchange(false));
            Assert.AreEqual("P", objPage.ControlGet("ComboDeviceType").Text);
            Assert.AreEqual("5", objPage.ControlGet("EditAddress").Text);

            objPage.ControlGet("EditAddress").Text = "7";
            Assert.AreEqual(0, objPage.DoDataExchange(true));
            Assert.AreEqual("P7", m_api["dev,address"]);

            objPage.ControlGet("EditAddress").Text = "";
            // 0xffffffff is the failure value that DriverAPI returns. An empty address fails
            // UInt16.TryParse there, and the stored "P7" must stay unchanged.
            Assert.AreEqual(0xffffffff, objPage.DoDataExchange(true));
            Assert.AreEqual("P7", m_api["dev,address"]);
        }

        [Test]
        public void DevicePageReplacesAnUnlistedAddressByTheDefault()
        {
            m_api["dev,model"] = 0;
            m_api["dev,address"] = "TAKEARM3";
            DriverControl objPage = Page("guiworddevice");
            Assert.AreEqual(0, objPage.DoDataExchange(false));
            Assert.AreEqual("I", objPage.ControlGet("ComboDeviceType").Text);
            Assert.AreEqual("0", objPage.ControlGet("EditAddress").Text);
            Assert.AreEqual("I0", m_api["dev,address"]);

            m_api["dev,model"] = 1;
            m_api["dev,address"] = "REBOOT";
            objPage = Page("guibitdevice");
            Assert.AreEqual(0, objPage.DoDataExchange(false));
            Assert.AreEqual("PREFRESH", objPage.ControlGet("ComboDeviceType").Text);
            Assert.AreEqual("PREFRESH", m_api["dev,address"]);
        }

        [Test]
        public void InQuiryDefersToTheBaseClass()
        {
            // For any key, InQuiry is expected to return 0.
            Assert.AreEqual(0, m_Property.InQuiry(1, "anykey"));
        }
    }
}
