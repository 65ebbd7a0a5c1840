/*
 * Keeps form settings for properties of model type T, keyed by the property name read from a
 * lambda, and uses them in two ways. Validate reads each registered property by reflection and
 * runs the validators its InputFieldMetadata builds. The rendering methods emit HTML form lines
 * whose client validation attributes come from HtmlUtilities. Properties must be registered with
 * Add before they are rendered, and lookups for an unregistered property return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Calrevel.Web.Utilities;

namespace Calrevel.Web.Metadata
{
    /// <summary>
    /// This object is a step towards a robust way of writing our forms to HTML and
    /// capturing and validating their input.  Drawing on experience gained from MVC,
    /// we intentionally don't want to use generics to control the UI parts of this
    /// so we can easily support non-MVC environments.
    /// </summary>
    public class FieldMetadata<T>
    {
        private const string RequiredFieldIndicator = "*";

        /// <summary>
        /// Keyed by property name; Add fills it and every other member only reads it.
        /// </summary>
        private readonly Dictionary<string, InputFieldMetadata> _metadata;

        public FieldMetadata()
        {
            _metadata = new Dictionary<string, InputFieldMetadata>();
        }

        public FieldMetadata<T> Add<TType>(Expression<Func<T, TType>> propertyLambda, InputFieldMetadata inputFieldMetadata)
        {
            string propertyName = propertyLambda.GetPropertyName();
            // Dictionary.Add throws ArgumentException if the same property is registered twice.
            _metadata.Add(propertyName, inputFieldMetadata);

            // Returning this lets registrations chain, as in new FieldMetadata<T>().Add(x => x.A,
            // a).Add(x => x.B, b).
            return this;
        }

        public bool IsFieldDisplayed<TType>(Expression<Func<T, TType>> propertyLambda)
        {
            // Throws NullReferenceException for a property that was never added, since the lookup
            // returns null.
            return GetMetadataForProperty(propertyLambda).IsDisplayed;
        }

        public bool IsAnyFieldDisplayed
        {
            get
            {
                // False when nothing is registered, and true if at least one field has IsDisplayed
                // set.
                return _metadata.Select(keyValuePair => keyValuePair.Value).Any(fieldMetadata => fieldMetadata.IsDisplayed);
            }
        }
        
        public IEnumerable<string> GetSelectListOptions<TType>(Expression<Func<T, TType>> propertyLambda)
        {
            InputFieldMetadata fieldMetadata = GetMetadataForProperty(propertyLambda);
            // Options come from explicit values or from a year range built from the date bounds.
            return HtmlUtilities.GetSelectListOptions(fieldMetadata);
        }

        public IEnumerable<string> GetSelectListOptions<TType>(Expression<Func<T, TType>> propertyLambda, IEnumerable<string> options)
        {
            InputFieldMetadata fieldMetadata = GetMetadataForProperty(propertyLambda);
            // The given options replace any stored ones, and optional fields get a blank first
            // entry.
            return HtmlUtilities.GetSelectListOptions(fieldMetadata, options);
        }

        public string GetFieldLabelText<TType>(Expression<Func<T, TType>> propertyLambda)
        {
            InputFieldMetadata fieldMetadata = GetMetadataForProperty(propertyLambda);
            // Appends the asterisk even when the label is empty, unlike GetLabelText, so a
            // required field with label "" yields "*".
            return fieldMetadata.LabelText + (fieldMetadata.IsRequired ? RequiredFieldIndicator : "");
        }

        public InputFieldMetadata GetMetadataForProperty<TType>(Expression<Func<T, TType>> propertyLambda)
        {
            string propertyName = propertyLambda.GetPropertyName();
            // Returns null for any name that is not registered, so callers below that use the
            // result need a registered property.
            if (_metadata.Keys.All(k => k != propertyName))
            {
                return null;
            }

            return _metadata[propertyName];
        }

        public ValidationResult<IEnumerable<string>> Validate(T modelToValidate)
        {
            // Rejects a null model up front, because the reflection reads need an instance.
            if (modelToValidate == null)
            {
                throw new ArgumentNullException("modelToValidate");
            }

            var errors = new List<string>();
            // Errors follow the dictionary's enumeration order, then each field's validator order.
            foreach (var propertyMetadataPair in _metadata)
            {
                string propertyName = propertyMetadataPair.Key;
                InputFieldMetadata inputFieldMetadata = propertyMetadataPair.Value;
                // A field added with null metadata is skipped rather than failing.
                if (inputFieldMetadata != null)
                {
                    IEnumerable<Calrevel.Web.Validation.IFieldValidator> fieldValidators = inputFieldMetadata.GetFieldValidators();
                    // Looks up a public property of T by the lambda's name, and every validator
                    // for that field sees the same boxed value.
                    object propertyValue = typeof(T).GetProperty(propertyName).GetValue(modelToValidate, null);
                    foreach (var fieldValidator in fieldValidators)
                    {
                        if (!fieldValidator.IsValid(propertyValue))
                        {
                            // Every failing validator adds its message, so one field can add
                            // several.
                            errors.Add(fieldValidator.GetErrorMessage());
                        }
                    }
                }
            }
            var results = new ValidationResult<IEnumerable<string>>();
            // With no errors, ValidationError is never assigned.
            if (errors.Any())
            {
                results.ValidationError = errors;
            }
            return results;
        }

        public string TextFieldFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId, string text = null, string cssClasses = null)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            // Fields not marked IsDisplayed render as an empty string.
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // Placeholder {5} picks the input type, with email winning over password when both are
            // set. The value is attribute-encoded, while cssClasses is inserted as given.
            return string.Format("<div class=\"form-line\"><label for=\"{0}\">{1}</label><input id=\"{0}\" name=\"{0}\" type=\"{5}\" value=\"{4}\" {2}{6}/>{3}</div>",
                htmlId,
                GetLabelText(fieldMetadata),
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId),
                HttpUtility.HtmlAttributeEncode(text ?? ""),
                fieldMetadata.IsEmail ? "email" : fieldMetadata.IsPassword ? "password" : "text",
                string.IsNullOrWhiteSpace(cssClasses) ? string.Empty: string.Format(" class=\"{0}\"", cssClasses));
        }

        public string TextFieldWithPlaceholderFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId, string text = null, string cssClasses = null)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // The label text becomes the placeholder instead of a label element, and the
            // validation span uses the inner-text style and sits before the input.
            return string.Format("<div class=\"form-line\">{3}<input id=\"{0}\" name=\"{0}\" type=\"{5}\" value=\"{4}\" placeholder=\"{1}\" {2}{6}/></div>",
                htmlId,
                GetLabelText(fieldMetadata),
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId, ValidationMessageType.InnerText),
                HttpUtility.HtmlAttributeEncode(text ?? ""),
                fieldMetadata.IsEmail ? "email" : fieldMetadata.IsPassword ? "password" : "text", 
                string.IsNullOrWhiteSpace(cssClasses) ? string.Empty: string.Format(" class=\"{0}\"", cssClasses));
        }

        public string TextAreaFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId, string text = null)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // The text between the textarea tags is encoded with HtmlAttributeEncode.
            return string.Format("<div class=\"form-line\"><label for=\"{0}\">{1}</label><textarea id=\"{0}\" name=\"{0}\" {2}>{4}</textarea>{3}</div>",
                htmlId,
                GetLabelText(fieldMetadata),
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId),
                HttpUtility.HtmlAttributeEncode(text ?? ""));
        }

        public string TextAreaWithPlaceholderFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId, string text = null)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // Unlike TextFieldWithPlaceholderFor, the validation span keeps the default hover
            // style and follows the textarea.
            return string.Format("<div class=\"form-line\"><textarea id=\"{0}\" name=\"{0}\" placeholder=\"{1}\" {2}>{4}</textarea>{3}</div>",
                htmlId,
                GetLabelText(fieldMetadata),
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId),
                HttpUtility.HtmlAttributeEncode(text ?? ""));
        }

        public string CheckboxFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId, bool isChecked = false)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // The label follows the checkbox, and checked is added only when isChecked is true.
            return string.Format("<div class=\"form-line\"><input id=\"{0}\" name=\"{0}\" type=\"checkbox\" {2} {4}/><label for=\"{0}\">{1}</label>{3}</div>",
                htmlId,
                GetLabelText(fieldMetadata),
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId),
                isChecked ? "checked=\"checked\"" : string.Empty);
        }

        public string SelectListFor<TType>(Expression<Func<T, TType>> propertyLambda, string htmlId)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            if (!fieldMetadata.IsDisplayed)
            {
                return "";
            }

            // Uses only the stored FieldValueOptions, with no year range and no blank first
            // option, unlike GetSelectListOptions.
            var options = fieldMetadata.FieldValueOptions ?? Enumerable.Empty<string>();
            // Each option is written as bare text with no value attribute, so the submitted value
            // is the option text.
            var optionsHtml = string.Join(string.Empty, options.Select(o => string.Format("<option>{0}</option>", o)));

            return string.Format("<div class=\"form-line\"><label for=\"{0}\">{1}</label><select id=\"{0}\" name=\"{0}\" {3}>{2}</select>{4}</div>",
                htmlId,
                GetLabelText(fieldMetadata),
                optionsHtml,
                HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata),
                HtmlUtilities.GetFieldValidationMessageFor(htmlId));
        }

        public string GetFieldValidationHtmlAttributes<TType>(Expression<Func<T, TType>> propertyLambda)
        {
            var fieldMetadata = GetMetadataForProperty(propertyLambda);
            // The one rendering helper that accepts an unregistered property, returning an empty
            // string for it.
            if (fieldMetadata == null)
            {
                return "";
            }

            return HtmlUtilities.GetHtmlAttributesFromMetadata(fieldMetadata);
        }

        private static string GetLabelText(InputFieldMetadata fieldMetadata)
        {
            // Adds the asterisk only when a label exists, so a required "Name" gives "Name*" and
            // an empty label gives "".
            return fieldMetadata.LabelText + (!string.IsNullOrEmpty(fieldMetadata.LabelText) && fieldMetadata.IsRequired ? RequiredFieldIndicator : "");
        }
    }
}
