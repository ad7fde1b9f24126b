/*
 * Supplies the fixed reply the HTTP receiver sends back: an XML response document reporting error
 * code 0, Success and a saved file, with the same content every time.
 */
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Threading;

namespace GARTEFEN.WildRose.Gateway.PT001.Philips.Module
{
	public class Philips_HttpReceiver : WGR_HttpReceiver
	{
		public Philips_HttpReceiver( ILogger logger ) : base( logger )
		{
		}

		protected override WC_Result OnCreateResponse( out byte[] response, out string contentType, CancellationToken token )
		{
			const string C_AckXml =
@"<?xml version=""1.0"" encoding=""UTF-16"" standalone=""no""?>
<response xmlns=""http://www3.medical.philips.com"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www3.medical.philips.com response.xsd"">
  <documentinfo>
    <documentname>Response.xml</documentname>
    <documenttype>Response</documenttype>
    <documentversion>1.01</documentversion>
  </documentinfo>
  <errorcode>0</errorcode>
  <errordescription>Success</errordescription>
  <serveraction>XML File Saved</serveraction>
</response>";

			// UTF-16
			byte[] encoded = Encoding.Unicode.GetBytes( C_AckXml );

			// Encoding.Unicode yields little-endian UTF-16 without a byte order mark, and the XML
			// declaration and content type both name UTF-16, so they must stay in step with it.
			response = encoded;
			contentType = "text/xml; charset=utf-16";
			return WC_Result.Ok();
		}
	}
}
