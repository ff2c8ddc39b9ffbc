namespace RALLARIO.SDK
{
    /// <summary>
    /// A condition that an address broadcast is limited to; no condition means every device answers.
    /// </summary>
    public interface IAddressBroadcastCondition
    {
    }
}
