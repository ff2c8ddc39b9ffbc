using Newtonsoft.Json.Linq;


namespace RALLARIO.SDK
{
    /// <summary>
    /// The delegation for ID Media base event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void IdMediaBaseEventHandler(object sender, IdMediaBaseEventArgs e);


}
