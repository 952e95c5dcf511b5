using System;
using System.Drawing;
using System.Windows.Forms;

namespace DESKGIF
{
    /// <summary>Asks for a GIF or PNG picture when it opens and shows it, or closes if none is chosen.</summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                LoadPicture(openFileDialog1.FileName);
            else
                Close();
        }

        /// <summary>Shows the picture; the PictureBox plays a GIF's animation. The window fits the picture.</summary>
        internal void LoadPicture(string fileName)
        {
            pictureBox1.Image = Image.FromFile(fileName);
            ClientSize = pictureBox1.Size;
        }
    }
}
