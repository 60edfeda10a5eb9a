using EvnoFen.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net.Http;

namespace EvnoFen.Helper
{
    public class APIHelper
    {
        public static string method = "https";
        public static string testDomain = string.Empty;
        public static string updatePath = string.Empty;
        public static bool isUpdateRequired = false;

        /// <summary>
        /// The setting HostInfoUrl in App.config; when set, host info is asked there in place of
        /// method://testDomain.
        /// </summary>
        private static readonly string hostInfoUrl = ConfigurationManager.AppSettings["HostInfoUrl"];

        /// <summary>
        /// Asks the host for its host info. The reply's result is returned and its update fields
        /// are kept in updatePath and isUpdateRequired; any failure gives isExcept.
        /// </summary>
        public static RepData GetHostInfo()
        {
            RepData repData = new RepData();

            try
            {
                string baseUrl = string.IsNullOrEmpty(hostInfoUrl) ? method + "://" + testDomain : hostInfoUrl;

                using (HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    JObject reply = JObject.Parse(client.GetStringAsync(baseUrl + "/hostinfo").Result);

                    repData.result = (string)reply["result"] ?? "N";
                    updatePath = (string)reply["updatePath"] ?? string.Empty;
                    isUpdateRequired = (bool?)reply["isUpdateRequired"] ?? false;
                }
            }
            catch (Exception exp)
            {
                Debug.WriteLine("GetHostInfo() Exception => " + exp.ToString());
                repData.isExcept = true;
            }

            return repData;
        }
    }
}
