/*
 * Request data for the meal lookup, with account, older id and token, each a string.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //取餐服务
    public class getMealInfoReq
    {
        [DataMember]
        public string useraccount { get; set; }

        [DataMember]
        public string olderid { get; set; }

        [DataMember]
        public string token { get; set; }
    }
}
