// Stand-in for the IxvoFen message types.
namespace IxvoFen.Framework.Base.Entity.Enum;

public enum EMessageType
{
    Success,
    Error
}
