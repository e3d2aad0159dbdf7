/*
 * Response contract for the meal lookup. It carries a result and a message, details about the
 * older person and order, and content, an array of DishInfo records, one per dish. Every value is
 * a string, including cost and count, so any number parsing is up to the caller.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //取餐服务
    [DataContract]
    public class getMealInfoResp
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string headimg { get; set; }

        [DataMember]
        public string isfree { get; set; }

        [DataMember]
        public string orderid { get; set; }

        [DataMember]
        public string oldername { get; set; }

        [DataMember]
        public string level { get; set; }

        [DataMember]
        public string taboo { get; set; }

        [DataMember]
        public string sex { get; set; }

        /// <summary>
        /// If the JSON leaves out content, it stays null after deserialization; an empty JSON array
        /// gives a zero-length array.
        /// </summary>
        [DataMember]
        public DishInfo[] content { get; set; }
    }

    [DataContract]
    public class DishInfo
    {
        [DataMember]
        public string dishname { get; set; }

        [DataMember]
        public string cost { get; set; }

        [DataMember]
        public string orderid { get; set; }

        [DataMember]
        public string isfree { get; set; }

        [DataMember]
        public string photo { get; set; }

        [DataMember]
        public string count { get; set; }

    }
}
