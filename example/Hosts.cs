using System.Collections.Generic;
using SharedBlockModelManaged;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper.Example
{
    /// <summary>
    /// The application's model services: it has no model to choose, load or close.
    /// </summary>
    public class ModelHost : SharedBlockModelWrapperWrapper
    {
        public override string getModelToLoadFromUser() => "";
        public override void createOrLoadModel() { }
        public override bool isFunctionAllowedForModelType(ModelArchitectureT modelType) => true;
        public override void initialiseNewModel() { }
        public override bool closeModel() => true;
        public override void addFunctionNamesToAudit(string auditID) { }
    }

    /// <summary>
    /// The application's UI manager: a console host has no graphics window, progress bars or world.
    /// </summary>
    public class UIHost : SharedUIManager
    {
        public override SharedGraphicsWindow getGraphicsWindow() => null;
        public override SharedProgressBarManager getProgressBarManager() => null;
        public override SharedWorld getWorld() => null;
    }

    /// <summary>
    /// The application's utilities: options kept in memory, messages written to the console.
    /// Data plugins are not licensed.
    /// </summary>
    public class UtilitiesHost : SharedUtilitiesWrapper
    {
        private readonly Dictionary<string, string> _options = new Dictionary<string, string>();

        public override void SetSystemOption(string option, string value) => _options[option] = value;
        public override string GetSystemOption(string option, string default_val) =>
            _options.TryGetValue(option, out string value) ? value : default_val;
        public override void ClearSystemOption(string option) => _options.Remove(option);
        public override void DisplayMessage(SSIMSG_SEVERITY sev, string message) => System.Console.WriteLine($"{sev}: {message}");
        public override SSIQRY_ANSWER QueryUser(string message) => SSIQRY_ANSWER.NO;
        public override void SetUIDisplayValue(string option, string value) { }
        public override void ClearUIDisplayValue(string option) { }
        public override bool CheckFileExistsWithDialog(string filename) => System.IO.File.Exists(filename);
        public override string ExpandPathName(string path) => System.IO.Path.GetFullPath(path);
        public override void RefreshNavigator(string path) { }
        public override string CreateFileName(string base_name, double id_number, string extent) => $"{base_name}{id_number}.{extent}";
        public override bool AreDataPluginsLicenced() => false;
        public override string StripPluginPrefixes(string filename) => filename;
        public override void ToggleTranslationsVisible(SSIMSG_SEVERITY sev, bool on) { }
    }
}
