/*
 * Blocks setup when the registry shows a newer version is already installed, as a validation step
 * that setup hosts load through MEF. Initialize sets the localized description text. Execute
 * checks the version and reports Successful or Failed. The help action is turned off and always
 * ends in Abort.
 */
namespace NewerSetupValidation
{
    using DTMSetup.Registry;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Threading;
    using Xeam.VisualInstaller.Localization;
    using Xeam.VisualInstaller.SystemValidation;

    /// <summary>
    /// The Export lets a MEF container find this class as one ISystemValidationItem.
    /// </summary>
    [Export(typeof(ISystemValidationItem))]
    public class NewerSetupValidation : SystemValidationBase
    {
        private static readonly AutoResetEvent UpdateFinished = new AutoResetEvent(false);

        public override string ValidationItemNodeName { get { return "NewerSetupValidation"; } }

        public override bool ShowHelpActionButton
        {
            get { return false; }
            // The empty setter drops any assigned value, so the help button stays hidden.
            set { }
        }

        public override bool ShowProgressOnHelpAction
        {
            get { return false; }
            set { }
        }

        public override bool ShowProgressRingOnHelpAction
        {
            get { return true; }
            set { }
        }

        public override string HelpActionExecuteText
        {
            get { return "Executing help.." + this.GetType().ToString(); }
            set { }
        }

        public override string HelpActionButtonText
        {
            get { return "Help NewerSetupValidation" + this.GetType().ToString(); }
            set { }
        }

        public override void Execute()
        {
            ValidationState validationItemState = ValidationState.Successful;

            // The version checked is that of the assembly holding this class.
            if (RegistryHelper.NewVersionAlreadyInstalled(Assembly.GetExecutingAssembly().GetName().Version))
            {
                validationItemState = ValidationState.Failed;
                this.Text = this.Localization.GetString("NewerSetupValidation_Result");
            }

            // Execute signals completion on both paths before it returns.
            this.RaiseCompleted(validationItemState);
        }

        public override void ExecuteHelpAction()
        {
            this.RaiseHelpActionCompleted(HelpActionResult.Abort, "Finish help" + this.GetType().ToString());
        }

        public override void Initialize()
        {
            // Execute replaces this text only on failure.
            this.Text = this.Localization.GetString("NewerSetupValidation_Text");
        }
    }
}
