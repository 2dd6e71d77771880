/*
 * One upper-case flag string for updating currency information.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class UserGatways
    { 
        public const String UpdateCurrency = "UPDATE_CURRENCY_INFO"; 
    }
}
