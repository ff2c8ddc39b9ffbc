/*
 * Declares a binding container contract: get/set pairs for a list of binding columns and for one
 * accepted Type, and an event whose handlers return data for a binding name through an out
 * parameter.
 */
using System;
using System.Collections.Generic;

namespace CardDesigner
{
    public delegate void OnCardDesignerBindigObjectDataRequest(string bindingName, out object data);

    public interface ICardDesignerBindingContainer
    {
        event OnCardDesignerBindigObjectDataRequest CardDesignerBindingObjectDataRequest;        
        List<CardDesignerBindingObject> GetColumns();
        void SetColumns(List<CardDesignerBindingObject> columns);
        void SetAcceptableType(Type t);
        Type GetAcceptableType();
    }
}
