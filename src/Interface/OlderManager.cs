/*
 * Calls four endpoints of a remote meal service over HTTP. Each public method builds a form body
 * from its request with GetReqInfo, posts it with HttpPost to the base URL from InitTool.Instance
 * followed by the method name, and turns the JSON reply into the matching response type with
 * GetResp. The same string key selects both the serializer and the deserializer, so both calls in
 * a method must use the same key. A failed post or an empty reply makes the public methods return
 * null.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using Mivezo.TakeMealForm.Common;

namespace Mivezo.TakeMealForm.Interface
{
    public class OlderManager
    {
        /// <summary>
        /// The URL ends in a bare '?' with no query; the whole payload travels in the POST body.
        /// </summary>
        public static getWorkerInfoResp getWorkerInfo(getWorkerInfoReq req)
        {
            string strJson = HttpPost(string.Format("{0}/getWorkerInfo?", InitTool.Instance.OlderMealServiceUrl), GetReqInfo(req, "getWorkerInfo"));
            // Null comes back here when the post failed or the reply text was empty.
            return (getWorkerInfoResp)GetResp(strJson, "getWorkerInfo");
        }

        public static getMealInfoResp getMealInfo(getMealInfoReq req)
        {
            string strJson = HttpPost(string.Format("{0}/getMealInfo?", InitTool.Instance.OlderMealServiceUrl), GetReqInfo(req, "getMealInfo"));
            return (getMealInfoResp)GetResp(strJson, "getMealInfo");
        }

        public static mealConfirmResp mealConfirm(mealConfirmReq req)
        {
            string strJson = HttpPost(string.Format("{0}/mealConfirm?", InitTool.Instance.OlderMealServiceUrl), GetReqInfo(req, "mealConfirm"));
            return (mealConfirmResp)GetResp(strJson, "mealConfirm");
        }

        public static writeCardResp writeCard(writeCardReq req)
        {
            string strJson = HttpPost(string.Format("{0}/writeCard?", InitTool.Instance.OlderMealServiceUrl), GetReqInfo(req, "writeCard"));
            return (writeCardResp)GetResp(strJson, "writeCard");
        }

        /// <summary>
        /// Posts param as a form body and returns the text of the reply's XML root element, which
        /// holds the JSON. Any exception is shown to the user and null is returned,
        /// so callers must handle null.
        /// </summary>
        public static string HttpPost(string url, string param)
        {
            HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            myRequest.Method = "POST";
            myRequest.ContentType = "application/x-www-form-urlencoded";
            myRequest.Accept = "*/*";
            // The 15000 ms limit applies to getting the request stream and to GetResponse; a
            // timeout raises a WebException that the catch below handles.
            myRequest.Timeout = 15000;
            myRequest.AllowAutoRedirect = false;
            StreamWriter myWriter = null;
            WebResponse myResponse = null;
            string resultJson = null;
            try
            {
                myWriter = new StreamWriter(myRequest.GetRequestStream());
                myWriter.Write(param);
                // Closing the writer flushes the body and closes the request stream, which must
                // happen before GetResponse sends the request.
                myWriter.Close();
                myResponse = myRequest.GetResponse();
                if (myResponse != null)
                {
                    XmlTextReader xmlReader = new XmlTextReader(myResponse.GetResponseStream());
                    // With no resolver, the reader does not fetch any external DTD or entity that
                    // the reply refers to.
                    xmlReader.XmlResolver = null;
                    // MoveToContent skips the declaration and whitespace to the root element,
                    // whose text is then read whole, e.g. <string>{"a":1}</string> gives {"a":1};
                    // a root with child elements throws and ends in the catch.
                    xmlReader.MoveToContent();
                    resultJson = xmlReader.ReadElementContentAsString();
                    xmlReader.Close();
                }
            }
            catch (Exception ex)
            {
                // The message box opens on the calling thread and blocks it until the user closes
                // it; resultJson stays null.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released even when
                // reading the XML threw.
                if (myResponse != null)
                {
                    myResponse.Close();
                }
                myRequest = null;
                myWriter = null;
                myResponse = null;
            }
            return resultJson;
        }

        /// <summary>
        /// The whole request travels in the single form field ParamsJson. req must be the request
        /// type that matches type, or the cast throws. An unknown type yields null.
        /// </summary>
        private static string GetReqInfo(object req, string type)
        {
            switch (type)
            {
                case "getWorkerInfo": return "ParamsJson=" + WebUtility.UrlEncode(JsonHelper<getWorkerInfoReq>.ObjectToJson((getWorkerInfoReq)req));
                case "getMealInfo": return "ParamsJson=" + WebUtility.UrlEncode(JsonHelper<getMealInfoReq>.ObjectToJson((getMealInfoReq)req));
                case "mealConfirm": return "ParamsJson=" + WebUtility.UrlEncode(JsonHelper<mealConfirmReq>.ObjectToJson((mealConfirmReq)req));
                case "writeCard": return "ParamsJson=" + WebUtility.UrlEncode(JsonHelper<writeCardReq>.ObjectToJson((writeCardReq)req));
                default: return null;
            }
        }

        /// <summary>
        /// The returned object is the response type for the same key, and the public methods cast
        /// it back to that type; an unknown key also gives null.
        /// </summary>
        private static object GetResp(string strJson, string type)
        {
            if (string.IsNullOrEmpty(strJson))
            {
                return null;
            }
            switch (type)
            {
                case "getWorkerInfo": return JsonHelper<getWorkerInfoResp>.JsonToObject(strJson);
                case "getMealInfo": return JsonHelper<getMealInfoResp>.JsonToObject(strJson);
                case "mealConfirm": return JsonHelper<mealConfirmResp>.JsonToObject(strJson);
                case "writeCard": return JsonHelper<writeCardResp>.JsonToObject(strJson);
                default: return null;
            }
        }
    }
}
