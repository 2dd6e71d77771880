namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ServiceDetailDto
    {
        /// <summary>
        /// All endpoint values are kept as strings; nothing here checks their format.
        /// </summary>
        public string ServerIp { get; set; } // ex. for the SPServer is the ip of the server. 

        public string ServerType { get; set; }       // ex. SPServer, OCServer, SP2016Server, XAServer, etc.. URI. 
        
        public string ServiceUri { get; set; }   // ex. ***********  for SPDBServer.
        
        public string ServicePort { get; set; } // the server port

        public string ServiceEndpointConfig { get; set; }        
        
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
