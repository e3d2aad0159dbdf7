/*
 * Data contract with five string members that serialize under the property names, for example
 * "olderid". It has the same shape as MealConfirm.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    [DataContract]
    public class TakeMealInfo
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
