using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.Xml;

namespace SelriVex.CardDesigner
{
    //Used for the Binding Capability so we can get information from the Database class
    public delegate void OnCardDesignerBindigObjectDataRequest(string bindingName, out object data);

    /// <summary>
    /// Implemented by the object that owns the bindable columns and answers shapes' data requests
    /// through the event.
    /// </summary>
    public interface ICardDesignerBindingContainer
    {
        /// <summary>
        /// Event handler for when an object in the card designer  has a request for the connection to get data 
        /// </summary>
        event OnCardDesignerBindigObjectDataRequest CardDesignerBindingObjectDataRequest;

        /// <summary>
        /// Gets the Container containing the binding information
        /// </summary>
        /// <returns></returns>
        List<CardDesignerBindingObject> GetColumns();

        /// <summary>
        /// Sets the Container containing the binding information
        /// </summary>
        /// <param name="columns"></param>
        void SetColumns(List<CardDesignerBindingObject> columns);

        /// <summary>
        /// Sets the major type that is acceptable for binding whenever a drop occurs
        /// </summary>
        /// <param name="t"></param>
        void SetAcceptableType(Type t);

        /// <summary>
        /// Gets the major type that is acceptable for binding
        /// </summary>
        /// <returns></returns>
        Type GetAcceptableType();
    }

    public interface IDesignerObject
    {
        Rectangle GetBounds();
        void SetBounds(Rectangle bounds);
        Rectangle GetSelectionBounds();
        void SetSelectionBounds(Rectangle bounds);

        void Paint(Graphics g);
        void Print(Graphics g, Point topLeft);

        /// <summary>
        /// Adds A hook to bind a method when a visible level change happens allowing receipients
        /// + to alter visibility
        /// </summary>
        event System.EventHandler VisiblePropertyChanged;

        void SetZoomScale(float scale);

        /// <summary>
        /// Works together with SetRescaledBounds on bounds at the scale last passed to
        /// SetZoomScale.
        /// </summary>
        Rectangle RescaleBounds();
        void SetRescaledBounds(Rectangle bounds);
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal and only types in this assembly can
    /// implement it.
    /// </summary>
    interface IDesignerXML
    {
        XmlElement SaveToXml(XmlDocument doc);
        /// <summary>
        /// Must read back exactly what SaveToXml wrote, so a saved shape loads unchanged.
        /// </summary>
        void LoadFromXml(XmlNode xmlIn);
    }
}
