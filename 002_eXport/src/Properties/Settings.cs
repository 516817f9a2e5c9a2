using System.Configuration;

namespace eXport.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono writes a setting that was never read in this run as an empty value, which the next
        /// start then reads back (an empty date format, a bool that no longer parses): every
        /// setting is read once before the file is written.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                object value = this[property.Name];
            }
            base.Save();
        }
    }
}
