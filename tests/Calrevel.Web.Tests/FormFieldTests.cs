/*
 * Checks FieldMetadata, which pairs each property of a form model with an InputFieldMetadata. From
 * those pairs it renders HTML fields with unobtrusive client-validation attributes, validates a
 * model and builds select options. CreateMetadata registers one property for each kind of rule:
 * required text with a maximum length, e-mail, an integer range, a date range with a display
 * format, an option list, a must-be-true checkbox and a hidden required field. LanguageTests
 * reuses it. The expected messages are the texts used when no language file supplies others.
 */
using System;
using System.Linq;
using Calrevel.Web.Metadata;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class FormFieldTests
    {
        public class SignUpForm
        {
            public string Name { get; set; }
            public string Email { get; set; }
            public int? Age { get; set; }
            public DateTime? BirthDate { get; set; }
            public string Country { get; set; }
            public bool AcceptTerms { get; set; }
            public string Referrer { get; set; }
        }

        public static FieldMetadata<SignUpForm> CreateMetadata()
        {
            // Each Add is chained on the result of the one before, and each property is named by a
            // lambda such as f => f.Name rather than by a string.
            return new FieldMetadata<SignUpForm>()
                .Add(f => f.Name, new InputFieldMetadata { IsDisplayed = true, LabelText = "Name", IsRequired = true, MaxLength = 5 })
                .Add(f => f.Email, new InputFieldMetadata { IsDisplayed = true, LabelText = "Email", IsEmail = true })
                .Add(f => f.Age, new InputFieldMetadata { IsDisplayed = true, LabelText = "Age", MinValue = 18, MaxValue = 99 })
                .Add(f => f.BirthDate, new InputFieldMetadata
                {
                    IsDisplayed = true, LabelText = "Birth date", DateFormat = "yyyy-MM-dd",
                    MinDate = new DateTime(1990, 1, 1), MaxDate = new DateTime(2005, 12, 31)
                })
                .Add(f => f.Country, new InputFieldMetadata { IsDisplayed = true, LabelText = "Country", IsRequired = true, FieldValueOptions = new[] { "NZ", "AU" } })
                .Add(f => f.AcceptTerms, new InputFieldMetadata { IsDisplayed = true, LabelText = "Terms", MustBeTrue = true, MustBeTrueMessage = "Accept the terms." })
                .Add(f => f.Referrer, new InputFieldMetadata { IsDisplayed = false, LabelText = "Referrer", IsRequired = true });
        }

        [Fact]
        public void FieldsRenderWithTheirClientValidationAttributes()
        {
            var metadata = CreateMetadata();

            // The value "Jo & co" is expected back HTML-encoded as "Jo &amp; co", and the asterisk
            // after the label marks the field as required.
            string name = metadata.TextFieldFor(f => f.Name, "name", "Jo & co");
            Assert.Contains("<label for=\"name\">Name*</label>", name);
            Assert.Contains("type=\"text\" value=\"Jo &amp; co\"", name);
            Assert.Contains("data-val-required=\"Name is required.\"", name);
            // The limit of 5 is written unquoted into both maxlength and data-val-length-max, with
            // the length message beside them.
            Assert.Contains("maxlength=5 data-val-length-max=5 data-val-length=\"Name must be less than 5 characters.\"", name);
            Assert.Contains("data-valmsg-for=\"name\"", name);

            // With IsEmail set, the input type becomes email and the field carries the
            // data-val-email rule that EmailValidator renders; the placeholder repeats the label
            // text.
            string email = metadata.TextFieldWithPlaceholderFor(f => f.Email, "email");
            Assert.Contains("type=\"email\"", email);
            Assert.Contains("placeholder=\"Email\"", email);
            Assert.Contains("data-val-email=\"Enter a valid email address.\"", email);

            Assert.Contains("data-val-range=\"Age must be between 18 and 99.\" min=18 data-val-range-min=18 max=99 data-val-range-max=99",
                metadata.GetFieldValidationHtmlAttributes(f => f.Age));
            // The date limits are expected in the ISO 8601 form that ToIso8601String gives, with
            // midnight as the time, not in the field's display format.
            Assert.Contains("data-val-datetimerangeoptional-min=\"1990-01-01T00:00:00\" data-val-datetimerangeoptional-max=\"2005-12-31T00:00:00\"",
                metadata.GetFieldValidationHtmlAttributes(f => f.BirthDate));
            Assert.Contains("<option>NZ</option><option>AU</option></select>", metadata.SelectListFor(f => f.Country, "country"));
            // Passing true checks the box, and MustBeTrueMessage is used as the data-val-mandatory
            // message.
            Assert.Contains("data-val-mandatory=\"Accept the terms.\" checked=\"checked\"", metadata.CheckboxFor(f => f.AcceptTerms, "terms", true));

            Assert.False(metadata.IsFieldDisplayed(f => f.Referrer));
            // A field with IsDisplayed false renders as an empty string, although it is still
            // validated.
            Assert.Equal("", metadata.TextFieldFor(f => f.Referrer, "referrer"));
        }

        [Fact]
        public void ValidateGivesEachFailingRulesMessageInOrder()
        {
            var metadata = CreateMetadata();
            // Each property breaks one rule: Name has 8 characters against a limit of 5, "jo@" has
            // nothing after the @, 12 is below 18, the birth date is after MaxDate, Country and
            // Referrer are null though required, and AcceptTerms is false.
            var invalid = new SignUpForm { Name = "Jonathan", Email = "jo@", Age = 12, BirthDate = new DateTime(2010, 5, 1), AcceptTerms = false };

            var result = metadata.Validate(invalid);

            Assert.False(result.IsValid);
            // Exactly one message is given per failing field, in the order the fields were added,
            // and the hidden Referrer field is checked too. The date message writes its limits in
            // the field's DateFormat.
            Assert.Equal(new[]
            {
                "Name must be less than 5 characters.",
                "Enter a valid email address.",
                "Age must be between 18 and 99.",
                "Birth date must be between 1990-01-01 and 2005-12-31.",
                "Country is required.",
                "Accept the terms.",
                "Referrer is required."
            }, result.ValidationError);

            // Age equal to MinValue and a birth date equal to MaxDate both pass, so both limits
            // are inclusive.
            var valid = new SignUpForm { Name = "Jo", Email = "jo@example.com", Age = 18, BirthDate = new DateTime(2005, 12, 31), Country = "NZ", AcceptTerms = true, Referrer = "web" };
            Assert.True(metadata.Validate(valid).IsValid);
        }

        [Fact]
        public void SelectOptionsAreYearsFromTheDateLimitsWithABlankFirstWhenOptional()
        {
            var metadata = CreateMetadata();

            // For a date field, the options are the years from MinDate's year to MaxDate's year,
            // sixteen in all. Because the field is not required, a blank option comes first,
            // making 17.
            var years = metadata.GetSelectListOptions(f => f.BirthDate).ToList();
            Assert.Equal(17, years.Count);
            Assert.Equal(new[] { "", "1990", "1991" }, years.Take(3));
            Assert.Equal("2005", years.Last());

            // A required field gets no blank option before its FieldValueOptions.
            Assert.Equal(new[] { "NZ", "AU" }, metadata.GetSelectListOptions(f => f.Country));
            // Options can be passed in for a field that has none of its own; Email is not
            // required, so a blank option comes first.
            Assert.Equal(new[] { "", "x", "y" }, metadata.GetSelectListOptions(f => f.Email, new[] { "x", "y" }));
        }
    }
}
