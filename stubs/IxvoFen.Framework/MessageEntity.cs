// Stand-in for the IxvoFen message entity.
using IxvoFen.Framework.Base.Entity.Enum;

namespace IxvoFen.Framework.Base.Entity;

public class MessageEntity
{
    public EMessageType Type { set; get; }
    public string Message { set; get; }
}
