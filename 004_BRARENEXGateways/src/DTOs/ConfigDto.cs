/*
 * Holds one name/value configuration entry; GatewayDto.ConfVariables carries a list of these.
 */
namespace BRARENEX.Gateways.DTOs
{
    public class ConfigDto
    {
        private string variableName;
        /// <summary>
        /// Held as a string, so numeric or boolean settings arrive unparsed.
        /// </summary>
        private string value;

        public string VariableName
        {
            get
            {
                return this.variableName;
            }
            set
            {
                this.variableName = value;
            }
        }
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
