using System.Drawing;
using System.Windows.Forms;

namespace DESKGIF
{
    /// <summary>
    /// Turns an Image into the OLE picture that the ribbon's getImage callback returns. AxHost's
    /// protected converter is reached by deriving from it; it needs Windows' OLE.
    /// </summary>
    public class Class1 : AxHost
    {
        private Class1() : base(null)
        {
        }

        public static stdole.IPictureDisp ImageToPictureDisp(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
