/*
 * Request contract that confirms several meals in one call. comformlist holds MealConfirm items,
 * each repeating account, older id, order id, isfree and token. The JSON key is spelled exactly as
 * the property name.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //确认取餐
    [DataContract]
    public class mealConfirmReq
    {
        [DataMember]
        public MealConfirm[] comformlist { get; set; }
    }

    [DataContract]
    public class MealConfirm
    {
        [DataMember]
        public string useraccount { get; set; }

        [DataMember]
        public string olderid { get; set; }

        [DataMember]
        public string orderid { get; set; }

        [DataMember]
        public string isfree { get; set; }

        [DataMember]
        public string token { get; set; }
    }
}
