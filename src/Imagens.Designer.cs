using System.Drawing;
using System.Resources;

namespace VallaRel
{
    // Strongly-typed access to Imagens.resx (blank placeholder images).
    public static class Imagens
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("VallaRel.Imagens", typeof(Imagens).Assembly)); }
        }

        public static Bitmap PapelParede_new1 { get { return (Bitmap)ResourceManager.GetObject("PapelParede_new1"); } }
        public static Bitmap PapelParede_new2 { get { return (Bitmap)ResourceManager.GetObject("PapelParede_new2"); } }
        public static Bitmap PapelParede_new3 { get { return (Bitmap)ResourceManager.GetObject("PapelParede_new3"); } }
        public static Bitmap PapelParede_new4 { get { return (Bitmap)ResourceManager.GetObject("PapelParede_new4"); } }
        public static Bitmap PapelParede_new5 { get { return (Bitmap)ResourceManager.GetObject("PapelParede_new5"); } }
        public static Bitmap Electronic_Billing_Machine_32 { get { return (Bitmap)ResourceManager.GetObject("Electronic_Billing_Machine_32"); } }
    }
}
