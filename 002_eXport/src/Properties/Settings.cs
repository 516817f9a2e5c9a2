using System.Configuration;

namespace eXport.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono writes a setting still on its default value (read or not) as an empty value, which
        /// the next start then reads back (an empty date format, a bool that no longer parses):
        /// every setting is set to its own value before the file is written.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
