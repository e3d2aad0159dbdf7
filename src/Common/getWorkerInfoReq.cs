/*
 * Request contract for the worker check, sending UserName, Password and token; the JSON keys keep
 * this capitalisation.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
     //获取验证职工信息
    [DataContract]
    public class getWorkerInfoReq
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string token { get; set; }
    }
}
