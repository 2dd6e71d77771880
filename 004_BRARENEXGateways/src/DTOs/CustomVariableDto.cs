/*
 * Holds one named custom field and its value; GatewayDto.CustomFields carries a list of these.
 */
namespace BRARENEX.Gateways.DTOs
{
    public class CustomVariableDto
    {
        private string fieldName;
        /// <summary>
        /// Any field value is held as plain text.
        /// </summary>
        private string value;
        public string FieldName
        {
            get
            {
                return this.fieldName;
            }
            set
            {
                this.fieldName = value;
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
