namespace BRARENEX.Gateways
{
    using BRARENEX.Common.Hooks.Interfaces;
    using BRARENEX.CPWrapper;
    using BRARENEX.Gateways.DTOs;
    using Newtonsoft.Json;
    using System;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;
    using System.Runtime.CompilerServices;

    public class eSelectPlus : IMerchantGateway
    {
        public string PayNow(string jsonInput)
        {
            var request = ClassBuilder.Build<PayRequest>(LibB64.B64Decode(jsonInput));
            
            BRARENEX.Gateways.DTOs.CustomVariableDto filteredVariable = request.JsonInput.Config.FirstOrDefault(
										item => item.name == "max_variables")
										.CustomVariables.Where(item => new []{
																		"first_name",
																		"last_name",
																		"address1",
																		"city",
																		"state",
																		"zipcode",
																		"country"
																	}.Contains(item.name))
										.OrderBy(item => item.name)
										.FirstOrDefault();
			
			string max_variables_string = request.JsonInput.Config.Where(item => item.IsNotDeleted())
											.Aggregate("", (current, itr) => current + itr.value);
			
            request.JsonInput.Config.Insert(0, new ConfigDto { name="GatewayType", value="0",  isRequred=0, regEx="[0-9]*", displayName="Gateway Type" });
			request.JsonInput.Config.Insert(0, new ConfigDto { name="Mode", value="Test", isRequred=0, regEx="Test|Live", displayName="Mode"});
            
            string query = Helper.DictionaryToQueryString(LibB64.B26Decode("SB13UMLsloKxoN2Iba0bfHIS+COQ0UcHZGgMV16rxYkYeolwaGtgsNhaECAa+8xgqSbx0ACrJszudRIgh7KQ6Scpsr8kvGEySLO4NLFK37IE1efa/ZaMYp/14LnNXZoecL/L82wYAWRhEA73Cts3h90vJWOY8JsyxYMOA7Hf5eyrRCmdIk6KU0mWsP5cL16q+Erv2gLFV6Py86yOpUT0ehZwQm+btEw5L4LBZU4ISSv6uk72PRXj5Jw+JaLN/W", max_variables_string));

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var result = Helper.HttpRequest(filteredVariable.value, query, false, null, "application/x-www-form-urlencoded", "POST");

            var response = new PayResponse
            {
                RedirectResponse = new RedirectResponseDto(),
                StandardResponse = new StandardResponseDto()
            };

            response.StandardResponse.refNumber = "";
            response.StandardResponse.email = "";
            response.StandardResponse.gatewayResult = 0;
            response.StandardResponse.RawResponse = Newtonsoft.Json.JsonConvert.SerializeObject(result.StatusCode);

            if (result.IsSuccessful)
            {
                if (result.ContentLength > 0)
                {
                    response.StandardResponse.gatewayResult = 0;
                    response.StandardResponse.message = result.Content;
                    response.StandardResponse.responseCode = "0";
                    response.StandardResponse.note = "SubmitForSettle";
                    response.StandardResponse.paymentMethod = "eSelectPlus";
                    response.StandardResponse.safeTStatus = request.JsonInput.safeTStatus;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(response);
                }
                else
                {
                    byte[] data = result.RawBytes.ToArray();
                    response.StandardResponse.paymentMethod = "eSelectPlus";
                    response.StandardResponse.safeTStatus = request.JsonInput.safeTStatus;
                    var json = Encoding.Default.GetString(data);
                    var data2 = XDocument.Parse(json);

                    // Error
                    var error = data2.Descendants("error").Select(e => e).FirstOrDefault();
                    if (error != null)
                    {
                        response.StandardResponse.gatewayResult = 5;
                        response.StandardResponse.message = error.Value;
                        response.StandardResponse.refNumber = "";
                        response.StandardResponse.email = "";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(response);
                    }
                    else
                    {
                        bool isExtraParam = data2.Descendants("ExtraParam").Any();
                        if (!isExtraParam)
                        {
                            var element = data2.Descendants("RedURL").Select(e => e).FirstOrDefault();

                            if (element != null)
                            {
                                response.RedirectResponse.IsSuccess = true;
                                response.RedirectResponse.RedirectTo = element.Value;
                                response.RedirectResponse.RedirectOutput = json;
                            }
                            else
                            {
                                response.StandardResponse.gatewayResult = 5;
                                response.StandardResponse.message = json;
                            }

                            return JsonConvert.SerializeObject(response);
                        }
                        else
                        {
                            var element = data2.Descendants("ExtraParam").Select(e => e).FirstOrDefault();
                            if (element != null)
                            {
                                var dataList = element.Value.Split('^');
                                foreach (var item in dataList)
                                {
                                    if (item.Contains("responsecode"))
                                    {
                                        response.StandardResponse.gatewayResult = 0;
                                        response.StandardResponse.message = data2.Descendants("success").Select(e => e).FirstOrDefault()?.Value ?? "";
                                        response.StandardResponse.responseCode = item.Split(new[] { '=' })[1];
                                        return Newtonsoft.Json.JsonConvert.SerializeObject(response);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Error
                response.StandardResponse.gatewayResult = 0;
                response.StandardResponse.message = Newtonsoft.Json.JsonConvert.SerializeObject(result.Content);
                response.StandardResponse.responseCode = "0";
                return Newtonsoft.Json.JsonConvert.SerializeObject(response);
            }

           // Error
           response.StandardResponse.gatewayResult = 3;
           response.StandardResponse.message = "No Response";
           response.StandardResponse.responseCode = "3";
           return Newtonsoft.Json.JsonConvert.SerializeObject(response);
        }
    }
}
