/*
 * Runs NewerSetupValidation through Initialize then Execute with the DTMSetup Version value seeded
 * (or absent for null), records the state raised by Completed, and checks Text against the
 * localized entry for the expected key. A separate case checks that the help action reports Abort.
 */
namespace NewerSetupValidation
{
    using Microsoft.Win32;
    using Xeam.VisualInstaller.SystemValidation;
    using Xunit;

    public class NewerSetupValidationTests
    {
        [Theory]
        [InlineData("2.0", ValidationState.Failed, "Result")]
        [InlineData("1.0.0.0", ValidationState.Successful, "Text")]
        [InlineData(null, ValidationState.Successful, "Text")]
        public void FailsOnlyWhenNewerIsInstalled(string installed, ValidationState expected, string textKey)
        {
            if (installed != null)
            {
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DTMSetup", "Version", installed);
            }

            var item = new NewerSetupValidation();
            ValidationState? state = null;
            item.Completed += s => state = s;
            item.Initialize();
            item.Execute();
            // Deleting before the asserts keeps a failed case from leaving the key for the next
            // one; false avoids an exception when the null case wrote nothing.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\DTMSetup", false);
            Assert.Equal(expected, state);
            // The expected string comes from the same Localization.txt lookup that the item uses.
            Assert.Equal(item.Localization.GetString("NewerSetupValidation_" + textKey), item.Text);
        }

        [Fact]
        public void HelpActionCompletesWithAbort()
        {
            var item = new NewerSetupValidation();
            HelpActionResult? result = null;
            item.HelpActionCompleted += (r, text) => result = r;
            item.ExecuteHelpAction();
            Assert.Equal(HelpActionResult.Abort, result);
        }
    }
}
