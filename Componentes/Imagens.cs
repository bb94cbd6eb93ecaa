/*
 * Typed access to bitmaps embedded in this assembly under the resource base name
 * Componentes.Imagens.
 */
using System.Drawing;
using System.Resources;

namespace Componentes
{
    // Classe de acesso ao Imagens.resx (no lugar do Imagens.Designer.cs gerado).
    public static class Imagens
    {
        /// <summary>
        /// The base name must match the embedded resources name, or the first access throws
        /// MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager rm = new ResourceManager("Componentes.Imagens", typeof(Imagens).Assembly);

        /// <summary>
        /// Each getter calls GetObject on every access; a name absent from the resources gives
        /// null.
        /// </summary>
        public static Bitmap aniversario { get { return (Bitmap)rm.GetObject("aniversario"); } }
        public static Bitmap alert_32 { get { return (Bitmap)rm.GetObject("alert_32"); } }
        public static Bitmap invoice_4_32 { get { return (Bitmap)rm.GetObject("invoice_4_32"); } }
        public static Bitmap market_2_32 { get { return (Bitmap)rm.GetObject("market_2_32"); } }
        public static Bitmap relatoriosAumento { get { return (Bitmap)rm.GetObject("relatoriosAumento"); } }
        public static Bitmap computer_32 { get { return (Bitmap)rm.GetObject("computer_32"); } }
    }
}
