/*
 * A panel that paints no background of its own, so whatever lies behind it stays visible.
 */
using System.Windows.Forms;

namespace SelriVex.Controls
{
  public class TransparentPanel : Panel
  {
    public TransparentPanel()
    {

    }

    protected override CreateParams CreateParams
    {
      get
      {
        // Win32 extended style that has sibling windows beneath painted first.
        const int WS_EX_TRANSPARENT = 0x20;
        CreateParams cp = base.CreateParams;
        cp.ExStyle = cp.ExStyle | WS_EX_TRANSPARENT;
        return cp;
      }
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // do nothing to bypass original implementation   
    }
  }
}
