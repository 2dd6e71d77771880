/*
 * Holds one customer's billing details for a gateway call: identity, contact details, postal
 * address and payment-card data. Each property is a plain get and set over a private field, except
 * Language, which is an auto-property. No property validates, trims or formats its value, so
 * whatever a caller assigns, including null or empty strings, is returned unchanged. An instance
 * reaches a gateway call through RequestDto.UserProfile. Card number, security code, expiry and
 * holder name are stored here as ordinary values, so any masking of them happens outside this
 * class.
 */
using System;
using System.Security.Cryptography;

namespace BRARENEX.Gateways.DTOs
{
    public class BillingProfileDto
    {
        /// <summary>
        /// A plain int rather than int?, so a profile whose id was never assigned reads as 0, not
        /// null.
        /// </summary>
        private int userId;
        private string userName;
        private string firstName;
        private string reservedName;
        private string lastName;
        private string emailAddress;
        private string city;
        private string state;
        /// <summary>
        /// The state code is kept apart from the state name. No code here keeps the two consistent,
        /// so a caller can set one without the other.
        /// </summary>
        private string stateCode;
        private string country;
        /// <summary>
        /// The country code is stored independently of the country name, in the same way as the
        /// state and state code.
        /// </summary>
        private string countryCode;
        private string addressLine1;
        private string addressLine2;
        private string zipCode;
        private string faxNo;
        private string phoneNo;
        /// <summary>
        /// A string, so separators and leading digits are kept exactly as given; nothing here
        /// checks the number's length or check digit.
        /// </summary>
        private string creditCardNo;
        /// <summary>
        /// Nullable, so "not supplied" stays distinct from a real month. No range is enforced, so 0
        /// or 13 is stored as given.
        /// </summary>
        private System.Nullable<int> expiryMonth;
        /// <summary>
        /// No check is made here on whether the year has two or four digits; 25 and 2025 are both
        /// stored as given.
        /// </summary>
        private System.Nullable<int> expiryYear;
        /// <summary>
        /// Kept as a string so a leading zero survives: "012" stays "012", where an int would hold
        /// 12.
        /// </summary>
        private string cvv2;
        private string cardHolderName;

        public int UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }

        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }
            set
            {
                this.emailAddress = value;
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        public string State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        public string StateCode
        {
            get
            {
                return this.stateCode;
            }
            set
            {
                this.stateCode = value;
            }
        }

        public string Country
        {
            get
            {
                return this.country;
            }
            set
            {
                this.country = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return this.countryCode;
            }
            set
            {
                this.countryCode = value;
            }
        }

        public string AddressLine1
        {
            get
            {
                return this.addressLine1;
            }
            set
            {
                this.addressLine1 = value;
            }
        }

        public string AddressLine2
        {
            get
            {
                return this.addressLine2;
            }
            set
            {
                this.addressLine2 = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }
            set
            {
                this.zipCode = value;
            }
        }

        public string FaxNo
        {
            get
            {
                return this.faxNo;
            }
            set
            {
                this.faxNo = value;
            }
        }

        public string PhoneNo
        {
            get
            {
                return this.phoneNo;
            }
            set
            {
                this.phoneNo = value;
            }
        }

        public string CreditCardNo
        {
            get
            {
                return this.creditCardNo;
            }
            set
            {
                this.creditCardNo = value;
            }
        }

        /// <summary>
        /// The name on the card, which Helper.RemoveSensitiveDataFromLogStr masks in a log text.
        /// </summary>
        public string CardHolderName
        {
            get
            {
                return this.cardHolderName;
            }
            set
            {
                this.cardHolderName = value;
            }
        }

        public string Cvv2
        {
            get
            {
                return this.cvv2;
            }
            set
            {
                this.cvv2 = value;
            }
        }

        /// <summary>
        /// Returns null until a month is assigned.
        /// </summary>
        public int? ExpiryMonth
        {
            get
            {
                return this.expiryMonth;
            }
            set
            {
                this.expiryMonth = value;
            }
        }

        public int? ExpiryYear
        {
            get
            {
                return this.expiryYear;
            }
            set
            {
                this.expiryYear = value;
            }
        }

        /// <summary>
        /// Unlike the other properties it has no named backing field, and it is null until set.
        /// </summary>
        public string Language
        {
            get;
            set;
        }
    }
}
