/*
 * User-scoped local settings for the wallpaper, holding file path, display mode and a hide flag,
 * read and written by the wallpaper screen and persisted with Save.
 */
using System.Configuration;

namespace Componentes.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance for thread-safe access, and all code shares it
        /// through Default.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// Defaults line up with the wallpaper screen: no file, mode Zoom, wallpaper shown.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string caminhoArquivoPapelParede
        {
            get { return (string)this["caminhoArquivoPapelParede"]; }
            set { this["caminhoArquivoPapelParede"] = value; }
        }

        /// <summary>
        /// Stored in the combo's own casing, unlike the upper-case mode in the database.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Zoom")]
        public string modoExibicaoPapelParede
        {
            get { return (string)this["modoExibicaoPapelParede"]; }
            set { this["modoExibicaoPapelParede"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool idnNaoExibirPapelParede
        {
            get { return (bool)this["idnNaoExibirPapelParede"]; }
            set { this["idnNaoExibirPapelParede"] = value; }
        }
    }
}
