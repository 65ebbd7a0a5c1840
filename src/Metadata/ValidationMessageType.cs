/*
 * Lists the two validation message types, Hover and InnerText.
 */
namespace Calrevel.Web.Metadata
{
    public enum ValidationMessageType
    {
        Hover,
        InnerText
    }
}
