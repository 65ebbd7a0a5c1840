/*
 * Exception type deriving from SystemException, with a default constructor and a message-only
 * constructor.
 */
using System;

namespace Calrevel.Web.Exceptions
{
    public class AssertionException : SystemException
    {
        public AssertionException() { }

        public AssertionException(string message) : base(message) { }
    }
}
