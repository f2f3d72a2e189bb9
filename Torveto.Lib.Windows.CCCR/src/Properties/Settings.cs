using System.Configuration;
using System.CodeDom.Compiler;

namespace Torveto.Lib.Windows.CCCR.Properties
{
    [GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(SettingsBase.Synchronized(new Settings())));
        public static Settings Default { get { return defaultInstance; } }
    }
}
