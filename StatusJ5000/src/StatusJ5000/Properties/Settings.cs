using System.ComponentModel;
using System.Configuration;

namespace StatusJ5000.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono reads no user settings from App.config, so the values it sets are taken here
            ClientSettingsSection section = ConfigurationManager.GetSection("userSettings/StatusJ5000.Properties.Settings") as ClientSettingsSection;
            if (section != null)
            {
                foreach (SettingElement element in section.Settings)
                    this[element.Name] = TypeDescriptor.GetConverter(Properties[element.Name].PropertyType).ConvertFromInvariantString(element.Value.ValueXml.InnerText);
            }

            // Mono also writes a value that was never set as empty and reads it back as such, so
            // every value is set before a save
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }

        public override void Save()
        {
            // Mono does not keep saves from several threads apart, and the file breaks
            lock (this)
                base.Save();
        }
    }
}
