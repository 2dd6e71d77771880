/*
 * Turns the objects and error records from one Skype Online command into the DTOs SkypeOnline
 * returns. The constructor swaps null collections for empty lists, so every member can count and
 * iterate without null checks. The four resolvers cover different command shapes: status only,
 * first object as a DTO, all objects as a typed list, and a user's policies. Errors set the error
 * fields on the DTO in all cases except the list resolver, which throws. ToDto does the copying by
 * reflection for the single and list cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;

namespace BRARENEX.Worker.Office365.PS
{
    /// <summary>
    /// What one Skype Online command gave: its objects and its errors, read into the DTOs SkypeOnline answers with.
    /// A DTO member takes the object's property of the same name (DomainName the Domain, Name the Identity).
    /// </summary>
    public class SkypeOnlineResponse
    {
        /// <summary>
        /// Fallback source names used only when the DTO's own property name yields null. For
        /// example, a DTO property DomainName is filled from the object's Domain property.
        /// </summary>
        private static readonly Dictionary<string, string> Sources = new Dictionary<string, string>
        {
            { "DomainName", "Domain" }, { "Name", "Identity" }
        };

        private readonly ICollection<PSObject> _objects;
        private readonly IList<ErrorRecord> _errors;

        public SkypeOnlineResponse(ICollection<PSObject> objects, IList<ErrorRecord> errors)
        {
            // Replacing null with an empty list keeps Count, Select and FirstOrDefault safe in
            // every member below.
            this._objects = objects ?? new List<PSObject>();
            this._errors = errors ?? new List<ErrorRecord>();
        }

        public string ErrorMessage
        {
            // Joins the errors one per line; with no errors, the result is an empty string.
            get { return string.Join(Environment.NewLine, this._errors.Select(e => e.ToString())); }
        }

        /// <summary>The outcome of a command that changes the object named by key.</summary>
        public StatusPDto Resolve(string key)
        {
            // Without errors, the result is a fresh StatusPDto with its error fields untouched.
            return this.WithErrors(new StatusPDto(), key);
        }

        /// <summary>The first object the command gave, as T; the errors, or none found, in its error fields.</summary>
        public T Resolve<T>(string key) where T : StatusPDto, new()
        {
            var first = this._objects.FirstOrDefault();
            // Errors take precedence even when objects came back: the result is then an empty T
            // that carries only the error fields.
            if (first == null || this._errors.Count > 0)
            {
                // The "No key found" text applies only when nothing came back and no errors were
                // reported. With key "user", ErrorDesc becomes "user: No user found".
                return this.WithErrors(new T(), key, first == null ? "No " + key + " found" : null);
            }
            // Only the first object is converted; any further objects are ignored.
            return (T)ToDto(first, typeof(T));
        }

        /// <summary>All the objects the command gave, as the list type given; an error throws.</summary>
        public T Resolve<T>(Type listType) where T : IList
        {
            if (this._errors.Count > 0)
            {
                // Unlike the other resolvers, errors here throw an exception carrying the joined
                // error text instead of returning a DTO.
                throw new InvalidOperationException(this.ErrorMessage);
            }
            var list = (T)Activator.CreateInstance(listType);
            // listType must be a generic list whose first type argument is the element DTO, for
            // example a List of SkypeOnlinePolicyPDto; each object is converted to that type.
            var element = listType.GetGenericArguments()[0];
            foreach (var o in this._objects)
            {
                list.Add(ToDto(o, element));
            }
            return list;
        }

        /// <summary>The policies the user holds: each *Policies list the user's *Policy (DialPlan: TenantDialPlan).</summary>
        public SkypeOnlineUserPoliciesListPDto ResolveUserPolicy()
        {
            var result = new SkypeOnlineUserPoliciesListPDto();
            var user = this._objects.FirstOrDefault();
            if (user == null || this._errors.Count > 0)
            {
                return this.WithErrors(result, "user", user == null ? "No user found" : null);
            }
            // Walks the public fields, not properties, whose type is SkypeOnlinePolicyListPDto, so
            // a new policy list works without code changes as long as it is declared as such a
            // field.
            foreach (var field in typeof(SkypeOnlineUserPoliciesListPDto).GetFields().Where(f => f.FieldType == typeof(SkypeOnlinePolicyListPDto)))
            {
                // Cuts the last three letters and adds y. For example, ClientPolicies becomes
                // ClientPolic, then ClientPolicy. DialPlanPolicies is mapped by name to
                // TenantDialPlan instead.
                var property = field.Name == "DialPlanPolicies" ? "TenantDialPlan" : field.Name.Substring(0, field.Name.Length - 3) + "y";
                var value = user.Properties[property]?.Value;
                var policies = new SkypeOnlinePolicyListPDto { Policies = new List<SkypeOnlinePolicyPDto>() };
                // A missing, null or empty property still yields an empty list, never null, so
                // every matching field is set.
                if (value != null && value.ToString().Length > 0)
                {
                    policies.Policies.Add(new SkypeOnlinePolicyPDto { Name = value.ToString() });
                }
                field.SetValue(result, policies);
            }
            return result;
        }

        private T WithErrors<T>(T result, string key, string missing = null) where T : StatusPDto
        {
            // The error text takes precedence over the missing text. A null message leaves
            // ErrorCode and ErrorDesc as they were.
            var message = this._errors.Count > 0 ? this.ErrorMessage : missing;
            if (message != null)
            {
                // The same code 1001 is used for both command errors and nothing found; only
                // ErrorDesc tells them apart.
                result.ErrorCode = "1001";
                result.ErrorDesc = key + ": " + message;
            }
            return result;
        }

        private static object ToDto(PSObject source, Type type)
        {
            var dto = Activator.CreateInstance(type);
            // Skips properties declared on StatusPDto itself, so the error and status fields are
            // never overwritten from the command's object.
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.DeclaringType != typeof(StatusPDto)))
            {
                var value = source.Properties[property.Name]?.Value;
                // The Sources fallback applies only when the first lookup gives null.
                if (value == null && Sources.TryGetValue(property.Name, out var other))
                {
                    value = source.Properties[other]?.Value;
                }
                if (value == null)
                {
                    continue;
                }
                // A value wrapped in a PSObject is unwrapped to its base object before conversion.
                if (value is PSObject wrapped)
                {
                    value = wrapped.BaseObject;
                }
                // A nullable target converts to its underlying type, for example int? to int.
                var target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // Strings use ToString. Bools parse the value's text, so True or False work and
                // any other text throws. Everything else goes through ChangeType with invariant
                // culture, which throws when the value can't be converted.
                property.SetValue(dto, target == typeof(string) ? value.ToString()
                    : target == typeof(bool) ? bool.Parse(value.ToString())
                    : Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture), null);
            }
            return dto;
        }
    }
}
