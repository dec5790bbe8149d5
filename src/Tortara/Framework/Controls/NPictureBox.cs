/*
 * PictureBox subclass that adds no behaviour; the attribute gives it PictureBox's toolbox icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  #region Class "NPictureBox"
  [ToolboxBitmap(typeof (PictureBox))]
  public class NPictureBox: PictureBox
  {
    public NPictureBox()
    {
    }
  }
  #endregion
}     // Tortara.Framework.Controls
