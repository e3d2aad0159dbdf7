/*
 * Response contract for card writing data. It carries result and message strings and content, an
 * array of OldInfo records. Each record gives olderid, oldername, old, sex, level, buildno,
 * roomno, bedno and spell.
 */
using System.Runtime.Serialization;

namespace Mivezo.TakeMealForm.Common
{
    //老人信息写卡
    [DataContract]
    public class writeCardResp
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public OldInfo[] content { get; set; }
    }

    /// <summary>
    /// Every member is a string, so numeric-looking values such as buildno or bedno arrive as text,
    /// and a missing key leaves its member null.
    /// </summary>
    [DataContract]
    public class OldInfo
    {
        [DataMember]
        public string olderid { get; set; }

        [DataMember]
        public string oldername { get; set; }

        [DataMember]
        public string old { get; set; }

        [DataMember]
        public string sex { get; set; }

        [DataMember]
        public string level { get; set; }

        [DataMember]
        public string buildno { get; set; }

        [DataMember]
        public string roomno { get; set; }

        [DataMember]
        public string bedno { get; set; }

        [DataMember]
        public string spell { get; set; }
    }

    
}
