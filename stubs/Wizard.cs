// Stands in for the installer wizard.
namespace Xeam.VisualInstaller.Localization
{
    using System;
    using System.IO;
    using System.Linq;

    public class LocalizationManager
    {
        public string GetString(string key)
        {
            return File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localization.txt"))
                .Select(line => line.Split('=')).First(pair => pair[0] == key)[1];
        }
    }
}

namespace Xeam.VisualInstaller.SystemValidation
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Xeam.VisualInstaller.Localization;

    public enum ValidationState
    {
        Successful,
        Failed
    }

    public enum HelpActionResult
    {
        Abort
    }

    public interface ISystemValidationItem
    {
    }

    public abstract class SystemValidationBase : ISystemValidationItem
    {
        public event Action<ValidationState> Completed;

        public event Action<HelpActionResult, string> HelpActionCompleted;

        public string Text { get; set; }

        public LocalizationManager Localization { get; } = new LocalizationManager();

        public abstract string ValidationItemNodeName { get; }

        public abstract bool ShowHelpActionButton { get; set; }

        public abstract bool ShowProgressOnHelpAction { get; set; }

        public abstract bool ShowProgressRingOnHelpAction { get; set; }

        public abstract string HelpActionExecuteText { get; set; }

        public abstract string HelpActionButtonText { get; set; }

        public abstract void Initialize();

        public abstract void Execute();

        public abstract void ExecuteHelpAction();

        protected void RaiseCompleted(ValidationState state)
        {
            this.Completed?.Invoke(state);
        }

        protected void RaiseHelpActionCompleted(HelpActionResult result, string text)
        {
            this.HelpActionCompleted?.Invoke(result, text);
        }
    }

    public static class Wizard
    {
        public static void Main()
        {
            foreach (SystemValidationBase item in new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory)).GetExportedValues<ISystemValidationItem>())
            {
                item.Completed += state => Console.WriteLine($"{item.ValidationItemNodeName}: {state}, {item.Text}");
                item.Initialize();
                item.Execute();
            }
        }
    }
}
