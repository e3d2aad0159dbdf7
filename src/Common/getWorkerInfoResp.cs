/*
 * Response to the worker check: result and message strings plus content, an array of AgentInfo
 * records, each giving a name, department name and departid.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //获取验证职工信息
    [DataContract]
    public class getWorkerInfoResp
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public string message { get; set; }

        /// <summary>
        /// This stays null when the JSON has no content key.
        /// </summary>
        [DataMember]
        public AgentInfo[] content { get; set; }
    }

    [DataContract]
    public class AgentInfo
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string departmentname { get; set; }

        [DataMember]
        public string departid { get; set; }
    }
}
