/*
 * Reads values from the query string of the current WCF web request and derives typed or parsed
 * values from them. GetQueryStringParamValue is the base lookup and yields null when no web
 * operation context exists. The boolean and OData filter helpers build on it and treat null as a
 * missing value. DoesRequestUriContain separately does a plain substring search over the full
 * request URI.
 */
using System;
using System.Data.Services;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.Web;

namespace Calrevel.Web.Utilities
{
    public static class WcfDataServicesUriUtilities
    {
        public static bool GetBooleanQueryStringParamValue(string paramName, bool defaultIfMissing = false)
        {
            var paramValue = GetQueryStringParamValue(paramName);
            if (paramValue == null) return defaultIfMissing;
            // Any present value other than "true" in any letter case gives false, so "1" or "yes"
            // gives false.
            return "true".Equals(paramValue, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetQueryStringParamValue(string paramName)
        {
            if (WebOperationContext.Current == null) return null;
            return WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[paramName];
        }

        public static string GetODataFilterParamValue(string paramName)
        {
            var filter = GetQueryStringParamValue("$filter");
            if (filter == null) return null;

            // For "Name eq 'Bob'" and "Name", both indexes are 0, so the value is extracted; if
            // the name occurs again later, the indexes differ and null is returned.
            var filterEquals = filter.IndexOf(string.Format("{0} eq", paramName), StringComparison.InvariantCulture);
            var paramNameIndex = filter.LastIndexOf(paramName, StringComparison.InvariantCulture);
            if (filterEquals == -1 || filterEquals != paramNameIndex) return null;

            // The value is the text between the first two single quotes after the name, so "Name
            // eq 'Bob'" yields "Bob".
            var firstIndex = filter.IndexOf("'", paramNameIndex, StringComparison.InvariantCulture);
            if (firstIndex == -1) return null;
            var lastIndex = filter.IndexOf("'", firstIndex + 1, StringComparison.InvariantCulture);
            if (lastIndex == -1) return null;

            return filter.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
        }

        public static bool DoesRequestUriContain(string propertyName)
        {
            if (WebOperationContext.Current == null) return false;
            var requestUri = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.ToString();

            return requestUri.IndexOf(propertyName, StringComparison.InvariantCulture) > 0;
        }
    }
}
