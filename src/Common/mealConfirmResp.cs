/*
 * Response to a meal confirmation, carrying only result and message strings.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //取餐服务
    [DataContract]
    public class mealConfirmResp
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public string message { get; set; }

    }
}
