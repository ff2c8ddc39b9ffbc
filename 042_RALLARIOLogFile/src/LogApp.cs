namespace RALLARIO.LogFile.LogApp
{
    // 003 imports this namespace and uses nothing of it; a namespace exists in an assembly only through a type.
    internal static class LogApp
    {
    }
}
