/*
 * Request contract for card writing data, sending useraccount, departid and token as strings.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //老人信息写卡
    [DataContract]
    public class writeCardReq
    {
        [DataMember]
        public string useraccount { get; set; }

        [DataMember]
        public string departid { get; set; }

        [DataMember]
        public string token { get; set; }
    }
}
