/*
 * A named list type that holds IDesignerObject items and adds no members.
 */
using System.Collections.Generic;

namespace CardDesigner
{
    public class DesignerObjectsList : System.Collections.Generic.List<CardDesigner.IDesignerObject>
    {
    }
}
