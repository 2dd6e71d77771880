/*
 * Holds one customer's agreement for a tenant, meaning the agreeing contact's name, email, phone
 * and when they agreed, on top of the status fields inherited from StatusPDto.
 */
using System;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable MemberCanBePrivate.Global

namespace BRARENEX.Common.Provisioning.Dtos.Office365 {
  public class CustomerAgreementPDto : StatusPDto {
    [Logging("TenantId")] public string TenantId { get; set; }
    [Logging("FirstName")] public string FirstName { get; set; }
    [Logging("LastName")] public string LastName { get; set; }
    [Logging("Email")] public string Email { get; set; }
    [Logging("PhoneNumber")] public string PhoneNumber { get; set; }
    /// <summary>
    /// DateTime carries no UTC offset, unlike the DateTimeOffset billing dates used elsewhere, so
    /// its Kind decides how it is read.
    /// </summary>
    [Logging("DateAgreed")] public DateTime DateAgreed { get; set; }
  }
}
