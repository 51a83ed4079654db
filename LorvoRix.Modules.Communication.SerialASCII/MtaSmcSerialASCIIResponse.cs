/*
 * Splits a delimited serial ASCII reply: the first four parts fill source, target, command and
 * status, and the rest become parameters; short replies and timeouts yield only an error status.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    public class MtaSmcSerialASCIIResponse
    {
        public string source;
        public string target;
        public string cmd;
        public string status;
        public List<string> parameters;

        private MtaSmcSerialASCIIResponse() { }

		public static MtaSmcSerialASCIIResponse ParseResponse(string response, string protocolDelimiter, string errorCommunication)
		{
			var deserializedMessage = new MtaSmcSerialASCIIResponse();
			deserializedMessage.parameters = new List<string>();
			string[] responseSplit = response.Split(new[] { protocolDelimiter }, System.StringSplitOptions.None);
			// Under four parts, only status is set; source, target and cmd stay null and
			// parameters stays empty.
			if (responseSplit.Length < 4)
			{
				deserializedMessage.status = errorCommunication;
			}
			else
			{
				deserializedMessage.source = GetNumbers(responseSplit[0]);
				deserializedMessage.target = responseSplit[1];
				deserializedMessage.cmd = responseSplit[2];
				deserializedMessage.status = responseSplit[3];
				for (int i = 4; i < responseSplit.Length; i++)
				{
					deserializedMessage.parameters.Add(responseSplit[i]);
				}
			}
			return deserializedMessage;
		}

        public static MtaSmcSerialASCIIResponse ErrorTimeout(string errorTimeoutStr)
        {
            return new MtaSmcSerialASCIIResponse
            {
                status = errorTimeoutStr
            };
        }

		/// <summary>
		/// Returns the longest tail of the input's digits found unbroken in it: "A12B34" gives
		/// "1234", then "234", then "34", which matches. An empty result always matches, ending the
		/// loop.
		/// </summary>
		private static string GetNumbers(string input)
		{
			string result = new string(input.Where(c => char.IsDigit(c)).ToArray());
			while (!input.Contains(result))
			{
				result = result.Substring(1);
			}
			return result;
		}
    }
}
