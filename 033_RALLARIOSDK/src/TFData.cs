// The RALLARIO.TFData namespace that ApsCommon/AddressSetter.cs imports; nothing of it is used.
namespace RALLARIO.TFData
{
}
