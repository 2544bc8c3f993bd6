// Stand-in for the IxvoFen message entity: a message for the pages to toast.
using IxvoFen.Framework.Base.Entity.Enum;

namespace IxvoFen.Framework.Base.Entity;

public class MessageEntity
{
    public EMessageType Type { set; get; }
    public string Message { set; get; }
}
