/*
 * Declares what every designer object supplies: plain and selection bounds, painting on screen and
 * printing at an offset, a change event, and zoom support, where a scale is set and the bounds are
 * rescaled from it.
 */
using System;
using System.Drawing;

namespace CardDesigner
{
    //---------------------------------------------------
    // interface implemented by each DesignerObject
    //---------------------------------------------------
    public interface IDesignerObject
    {
        Rectangle GetBounds();
        void SetBounds(Rectangle bounds);

        Rectangle GetSelectionBounds();
        void SetSelectionBounds(Rectangle bounds);

        void Paint(Graphics g);
        void Print(Graphics g, Point topLeft);

        event EventHandler VisiblePropertyChanged;

        void SetZoomScale(float scale);

        Rectangle RescaleBounds();
        void SetRescaledBounds(Rectangle bounds);
    }
}
