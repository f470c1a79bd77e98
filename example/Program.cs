//============================================================================
// A short program that does the host editor's part for one page.
//
//   mono example/bin/Example.exe GROUP [KEY=VALUE ...]
//============================================================================
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.MELDAVEL_BCAP.Example
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Without a group argument the program prints usage and exits with 2; a group without
            // a page exits with 1, and both a save and a cancel exit with 0.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe GROUP [KEY=VALUE ...]");
                return 2;
            }
            string strGroup = args[0];

            ComSystem.Drivers.MELDAVEL_BCAP.DriverProperty objProperty = new ComSystem.Drivers.MELDAVEL_BCAP.DriverProperty();
            Console.WriteLine("Name: {0}", objProperty.GetPropertyName(1));
            Console.WriteLine("Maker: {0}", objProperty.GetPropertyMakerName(1));

            // Each KEY=VALUE becomes a driver setting, as the host's project data would hold it.
            DriverAPI objApi = objProperty.DriverAPIs(1);
            // The loop starts at 1 because args[0] is the group name, not a setting.
            for (int i = 1; i < args.Length; i++)
            {
                // A split count of 2 keeps any later '=' in the value: "a=b=c" stores "b=c" under
                // "a". An argument with no '=' stores an empty string under the whole argument.
                string[] strPair = args[i].Split(new char[] { '=' }, 2);
                objApi[strPair[0]] = strPair.Length > 1 ? strPair[1] : "";
            }

            // The `as` cast gives null both when NewGUI has no page for the group and when its
            // page is not a DriverControl, so one check covers both cases.
            DriverControl objPage = objProperty.NewGUI(1, strGroup) as DriverControl;
            if (objPage == null)
            {
                Console.WriteLine("{0} has no page", strGroup);
                return 1;
            }
            // Device-item pages need the model and address before they can exchange data.
            // Convert.ToUInt16 turns an unset "dev,model" (null) into 0 and throws on text that is
            // not a number.
            if (objPage is DeviceControl)
            {
                ((DeviceControl)objPage).ControlInitialize(strGroup, Convert.ToUInt16(objApi["dev,model"]), (string)objApi["dev,address"]);
            }
            // The page is loaded from the settings before the form is shown. The status of this
            // load is not checked.
            objPage.DoDataExchange(false);

            Form objForm = new Form();
            objForm.Text = strGroup;
            objPage.Location = new Point(8, 8);
            Button BtnOK = new Button();
            BtnOK.Text = "OK";
            BtnOK.Location = new Point(8, objPage.Bottom + 8);
            // A failed save leaves DialogResult unset, so the dialog stays open and the user can
            // correct the page or cancel.
            BtnOK.Click += delegate
            {
                if (objPage.DoDataExchange(true) != 0)
                {
                    MessageBox.Show(objForm, "The settings could not be saved.", strGroup);
                    return;
                }
                objForm.DialogResult = DialogResult.OK;
            };
            Button BtnCancel = new Button();
            BtnCancel.Text = "Cancel";
            BtnCancel.Location = new Point(BtnOK.Right + 8, BtnOK.Top);
            BtnCancel.DialogResult = DialogResult.Cancel;
            objForm.Controls.AddRange(new Control[] { objPage, BtnOK, BtnCancel });
            objForm.AcceptButton = BtnOK;
            objForm.CancelButton = BtnCancel;
            // The client area fits whichever is wider, the page or the button row, with the same
            // 8-pixel margin used around the controls.
            objForm.ClientSize = new Size(Math.Max(objPage.Right, BtnCancel.Right) + 8, BtnOK.Bottom + 8);

            // Cancel or closing the window skips the output, so the settings are printed only
            // after a save that returned 0.
            if (objForm.ShowDialog() != DialogResult.OK)
            {
                return 0;
            }

            // The keys are sorted with the ordinal comparer because Hashtable enumeration order is
            // unspecified; this makes the output order repeatable.
            ArrayList keys = new ArrayList(objApi.Keys);
            keys.Sort(StringComparer.Ordinal);
            foreach (string strKey in keys)
            {
                Console.WriteLine("{0}={1}", strKey, objApi[strKey]);
            }
            // The summaries are requested after the save, so they reflect the values just written.
            Console.WriteLine("[node,summary]: {0}", objProperty.GetPropertySummary(1, "[node,summary]"));
            Console.WriteLine("[lan,summary]: {0}", objProperty.GetPropertySummary(1, "[lan,summary]"));
            return 0;
        }
    }
}
