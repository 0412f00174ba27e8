/*
 * Tests each dialog whose answer the game uses by showing it modally, setting its controls and
 * clicking its buttons from inside its Shown event, then reading the result the way callers do.
 * Drive is the shared driver: it runs each test's choice while the modal loop is live and always
 * closes the dialog. The settings test also writes user settings to disk, so it saves the prior
 * values first and puts them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using EuropeEngulfed.NET.Resources;
using Xunit;

namespace EuropeEngulfed.NET.Tests
{
    /// <summary>
    /// The dialogs whose answer the game acts on, shown with ShowDialog as the main form shows
    /// them, answered through their own controls, and read back as the callers read them.
    /// </summary>
    public class DialogsTests
    {
        /// <summary>
        /// Shows the dialog modally and makes the choice once it is on screen. The dialog is
        /// closed afterwards in any case, so a choice that fails to close it fails the test
        /// instead of hanging it.
        /// </summary>
        private static DialogResult Drive(Form dialog, Action choose)
        {
            // An exception thrown inside the Shown handler happens inside the modal message loop,
            // so it is kept here and rethrown once ShowDialog has returned on the test thread.
            Exception failure = null;
            dialog.Shown += delegate
            {
                try { choose(); }
                catch (Exception e) { failure = e; }
                dialog.Close();
            };
            // Blocks until the Shown handler has made the choice and closed the dialog.
            DialogResult result = dialog.ShowDialog();
            if (failure != null)
                throw failure;
            return result;
        }

        [Fact]
        public void StartGameDialogGivesTheChosenOptionAndTheTypedAddress()
        {
            using (StartGameDialog dialog = new StartGameDialog())
            {
                // Expecting OK shows that the OK button closed the dialog; the Close that Drive
                // always makes afterwards would give Cancel.
                Assert.Equal(DialogResult.OK, Drive(dialog, () =>
                {
                    TestGame.Get<RadioButton>(dialog, "networkConnectRadioButton").Checked = true;
                    TestGame.Get<TextBox>(dialog, "ipAddressTextBox").Text = IPAddress.Loopback.ToString();
                    TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                }));
                Assert.Equal(StartGameDialog.StartOptions.networkConnect, dialog.StartOption);
                // IPAddress.Equals compares the address value, so the typed loopback text must
                // parse to an address equal to IPAddress.Loopback.
                Assert.Equal(IPAddress.Loopback, dialog.IPAddressToConnectTo);
            }
            // Loading a game offers no joining, only hot seat or hosting.
            using (StartGameDialog dialog = new StartGameDialog(true))
            {
                Assert.False(TestGame.Get<RadioButton>(dialog, "networkConnectRadioButton").Enabled);
                Assert.Equal(DialogResult.OK, Drive(dialog, () =>
                {
                    TestGame.Get<RadioButton>(dialog, "networkHostAsAxisRadioButton").Checked = true;
                    TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                }));
                Assert.Equal(StartGameDialog.StartOptions.networkHostAsAxis, dialog.StartOption);
            }
        }

        [Fact]
        public void CountrySelectionDialogGivesTheChosenCountry()
        {
            List<MapInfo.CountryID> countries = new List<MapInfo.CountryID> { MapInfo.CountryID.GreatBritain, MapInfo.CountryID.France, MapInfo.CountryID.USSR };
            using (CountrySelectionDialog dialog = new CountrySelectionDialog(countries))
            {
                Drive(dialog, () =>
                {
                    // The combo lists the countries in list order, so index 2 is the third entry,
                    // USSR, which is what SelectedCountry must give back.
                    TestGame.Get<ComboBox>(dialog, "countryComboBox").SelectedIndex = 2;
                    TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                });
                Assert.Equal(MapInfo.CountryID.USSR, dialog.SelectedCountry);
            }
        }

        [Fact]
        public void RegionSelectionDialogGivesTheChosenRegionOrCancel()
        {
            List<MapInfo.RegionID> seas = new List<MapInfo.RegionID> { MapInfo.RegionID.BalticSea, MapInfo.RegionID.AtlanticOcean };
            using (RegionSelectionDialog dialog = new RegionSelectionDialog(seas, "What sea zone do you want to move through?"))
            {
                Assert.Equal(DialogResult.OK, Drive(dialog, () =>
                {
                    // Index 1 picks the second sea in the list, AtlanticOcean.
                    TestGame.Get<ComboBox>(dialog, "regionComboBox").SelectedIndex = 1;
                    TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                }));
                Assert.Equal(MapInfo.RegionID.AtlanticOcean, dialog.SelectedRegion);
            }
            // Callers abandon the move on anything but OK.
            using (RegionSelectionDialog dialog = new RegionSelectionDialog(seas, "What sea zone do you want to move through?"))
            {
                // Cancel is the only result checked here, because callers read SelectedRegion only
                // after OK.
                Assert.Equal(DialogResult.Cancel, Drive(dialog, () => TestGame.Get<Button>(dialog, "cancelRegionButton").PerformClick()));
            }
        }

        [Fact]
        public void PathSelectionDialogGivesTheIndexOfTheChosenRoute()
        {
            List<List<MapInfo.RegionID>> routes = new List<List<MapInfo.RegionID>>
            {
                new List<MapInfo.RegionID> { MapInfo.RegionID.AtlanticOcean },
                new List<MapInfo.RegionID> { MapInfo.RegionID.MediteraneanSea, MapInfo.RegionID.AtlanticOcean }
            };
            using (PathSelectionDialog dialog = new PathSelectionDialog("Select Sea Regions To Pass Through", routes))
            {
                Drive(dialog, () =>
                {
                    // Index 1 is the second route, Mediterranean then Atlantic; the dialog returns
                    // this position, not the route itself.
                    TestGame.Get<ComboBox>(dialog, "pathComboBox").SelectedIndex = 1;
                    TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                });
                Assert.Equal(1, dialog.IndexSelected);
            }
        }

        [Fact]
        public void EESettingsSavesWhatItEdits()
        {
            // The prior values are kept because these settings are saved for the user, so a change
            // that was not undone would carry into later runs.
            bool hotSeatDialogOn = EENet.Default.HotSeatDialogOn;
            bool axisMinorStepWarning = EENet.Default.AxisMinorStepWarning;
            try
            {
                using (EESettings dialog = new EESettings())
                {
                    Drive(dialog, () =>
                    {
                        // Both boxes are set to the opposite of the stored values, so the
                        // assertions below cannot pass if nothing was saved.
                        TestGame.Get<CheckBox>(dialog, "hotSeatDialogCheckBox").Checked = !hotSeatDialogOn;
                        TestGame.Get<CheckBox>(dialog, "axisMinorStepWarningCheckBox").Checked = !axisMinorStepWarning;
                        TestGame.Get<Button>(dialog, "OkButton").PerformClick();
                    });
                }
                // Reload reads the saved user settings back, as the next start of the game would.
                EENet.Default.Reload();
                Assert.Equal(!hotSeatDialogOn, EENet.Default.HotSeatDialogOn);
                Assert.Equal(!axisMinorStepWarning, EENet.Default.AxisMinorStepWarning);
            }
            finally
            {
                EENet.Default.HotSeatDialogOn = hotSeatDialogOn;
                EENet.Default.AxisMinorStepWarning = axisMinorStepWarning;
                // Writes the restored values back, because the OK click already saved the inverted
                // ones.
                EENet.Default.Save();
            }
        }
    }
}
