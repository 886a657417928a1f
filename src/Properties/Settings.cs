using System.Configuration;

namespace FTP_doc.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono сохраняет только те значения, которые были присвоены, поэтому перед
        /// сохранением каждое свойство присваивается само себе.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
            base.Save();
        }
    }
}
