/*
 * Charges a card through the PayPal NVP API and turns the reply into the JSON shape the gateway
 * host expects. ConstructRequestUrl reads credentials from the current HTTP request's
 * Configuration header, builds a DoDirectPayment body with prepareInput, posts it, and passes the
 * reply to prepareOutputFromResponse. A fresh GUID is generated for each call and returned beside
 * the PayPal transaction id. ParseResponse hands back whatever it receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Hooks.Interfaces;
using Newtonsoft.Json;
using System.Net;
using Newtonsoft.Json.Linq;
using BRARENEX.Gateways.DTOs;
using Newtonsoft.Json.Converters;
using BRARENEX.Common.Hooks.DTOs;
using System.Collections.Specialized;
using System.Web;
using ConfigDto = BRARENEX.Common.Hooks.DTOs.ConfigDto;

namespace BRARENEX.Gateways.Gateways
{
    public class PayPal : IThirdPartyGateway
    {
        public string ConstructRequestUrl(string jsonInput)
        {
            PaypalCredentialsDto credentials = new PaypalCredentialsDto();

            #region Populate credentials from config
            {
                // Works only inside an HTTP request, since HttpContext.Current must be set and the
                // header must hold a JSON array of config entries.
                List<ConfigDto> configuration = JsonConvert.DeserializeObject<List<ConfigDto>>(HttpContext.Current.Request.Headers["Configuration"]);

                // The CustomVariables of every entry named Gateway are concatenated before
                // parsing, so entries holding {"a":1 and ,"b":2} yield one object. With no such
                // entry, Aggregate throws.
                credentials = JsonConvert.DeserializeObject<PaypalCredentialsDto>(configuration.Where(item => item.Name == "Gateway").Select(current => current.CustomVariables).Aggregate((current, itr) => current + itr));
            }
            #endregion

            //Get Input Parameters
            InputDto inputDto = JsonConvert.DeserializeObject<InputDto>(jsonInput);

            //Prepare Request Url
            string customRefId = Guid.NewGuid().ToString();
            string jsonReponse;
            string userName = credentials.PaypalUserName;
            string password = credentials.PaypalPassword;
            string signature = credentials.PaypalSignature;
            // Any Environment value other than Sandbox selects the live endpoint.
            string paypalUrl = credentials.Environment == ENUM_PaypalEnvironment.Sandbox ? @"https://api-3t.sandbox.paypal.com/nvp" : @"https://api-3t.paypal.com/nvp"; //LIVE url is: https://api-3t.paypal.com/nvp
            string callBack = credentials.CallBack;

            //-- prepare input for paypal
            string paypalData = prepareInput(inputDto.inputParameters, userName, password, signature, "DoDirectPayment");

            jsonReponse = string.Empty;
            try
            {
                // These ServicePointManager settings are process-wide and must be set before the
                // upload, so other requests in the same process also negotiate TLS 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (WebClient client = new WebClient())
                {
                    // UploadString posts the name-value body and blocks until PayPal's reply body
                    // comes back as a string.
                    string responseString = client.UploadString(paypalUrl, paypalData);

                    //-- prepare output
                    //-- now prepare output to return to gateway
                    jsonReponse = prepareOutputFromResponse(responseString, customRefId);
                }
            }
            catch (Exception ex)
            {
                jsonReponse = jsonReponse.Replace("@unhandlederror@", ex.Message);
            }

            return jsonReponse;
        }

        /// <summary>
        /// Returns the gateway response unchanged, with no further parsing.
        /// </summary>
        public string ParseResponse(string gatewayResponse, string jsonInput)
        {
            string jsonResult = gatewayResponse;

            return jsonResult;
        }

        private string prepareOutputFromResponse(string responseString, string customRefId)
        {
            string jsonResponse;
            NameValueCollection prop = new NameValueCollection();
            // Replies look like ACK=Success&TRANSACTIONID=9AB. Each pair is split on '=', so a
            // pair without '=' throws, a value containing '=' keeps only its first part, and
            // values stay URL-encoded.
            string[] responseArray = responseString.Split('&');

            foreach (var item in responseArray)
            {
                string[] piece = item.Split('=');
                // Add merges a repeated key into one comma-joined value, so a duplicated ACK no
                // longer equals Success.
                prop.Add(piece[0], piece[1]);
            }

            // Only an exact Success counts. Any other ACK, such as SuccessWithWarning, falls to
            // the plain-text branch.
            if (prop["ACK"] == "Success") //PAYMENT WAS SUCCESSFULL
            {
                string transactionId = prop["TRANSACTIONID"];
                // The output mirrors the input format: a list of name/value pairs plus an empty
                // customVariables array.
                var responseData = new JObject(
                new JProperty("inputParameters", new JArray(
                    new JObject(
                        new JProperty("name", "TransactionId"),
                        new JProperty("value", transactionId)
                    ),
                    new JObject(
                        new JProperty("name", "CustomRefId"),
                        new JProperty("value", customRefId)
                    )
                )),
                new JProperty("customVariables", new JArray())
            );
                jsonResponse = responseData.ToString();
            }
            else
            {
                // This branch returns a plain message rather than JSON, so callers cannot parse it
                // the same way as the success result.
                return @"Unable to process transaction. Please contact Brightpay customer care on 5550";
            }

            return jsonResponse;
        }

        private string prepareInput(List<InputParameter> inputParameters, string userName, string password, string signature, string method)
        {
            // A missing AccountNo leaves the card number null, which ends up as an empty ACCT
            // value.
            string cardNumber = inputParameters.Where(item => item.Name == "AccountNo").Select(item => item.Value).FirstOrDefault();
            // CVV, expiry date and holder name are fixed literals, not values taken from the
            // input.
            string cvv = "000"; //cvv is mandatory
            string expiryMonth = "11";
            string expiryYear = "20";
            // decimal.Parse uses the current culture and throws on text it cannot read; a missing
            // Amount gives 0. The concatenation below also formats with the current culture, so
            // "12.50" is sent as AMT=12.50 only where '.' is the decimal separator.
            decimal amount = inputParameters.Where(item => item.Name == "Amount").Select(item => decimal.Parse(item.Value)).FirstOrDefault();
            string description = "Brightpay payment";
            string cardHolderName = "Brightpay user";

            string paypalData = string.Empty;
            // Only the credentials, method and card number are URL-encoded; the other fields are
            // literals or numbers appended as they are.
            paypalData = @"USER=" + HttpUtility.UrlEncode(userName) +
                        "&PWD=" + HttpUtility.UrlEncode(password) +
                        "&SIGNATURE=" + HttpUtility.UrlEncode(signature) +
                        "&VERSION=72" +
                        "&METHOD=" + HttpUtility.UrlEncode(method) +
                        "&CREDITCARDTYPE=Visa" +
                        "&ACCT=" + HttpUtility.UrlEncode(cardNumber) +
                        "&EXPDATE=" + expiryMonth + expiryYear +
                        "&CVV2=" + cvv +
                        "&IPADDRESS=127.0.0.1" +
                        "&AMT=" + amount +
                        "&FIRSTNAME=" + cardHolderName +
                        "&LASTNAME=" + cardHolderName +
                        "&STREET=" +
                        "&CITY=" +
                        "&STATE=CA" +
                        "&COUNTRYCODE=mu" +
                        "&ZIP=" +
                        "&PAYMENTACTION=Sale";

            return paypalData;
        }
    }
}
