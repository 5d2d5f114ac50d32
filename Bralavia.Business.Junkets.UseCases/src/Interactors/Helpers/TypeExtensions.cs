using System;
using System.ComponentModel;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Helpers
{
    /// <summary>
    /// String parsing helpers for value types based on TypeDescriptor converters.
    /// </summary>
    public static class TypeExtensions
    {
        #region Public Static Methods

        /// <summary>
        /// Parses the given string into an instance of the specified type
        /// </summary>
        public static bool TryParse<T>(this string input, out T output) where T : struct
        {
            output = default;
            var typeConverter = TypeDescriptor.GetConverter(typeof(T));
            // IsValid guards ConvertFromString so that invalid input returns false rather than
            // throwing.
            if (typeConverter != null && typeConverter.IsValid(input))
            {
                output = (T)typeConverter.ConvertFromString(input);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts a string to an instance of the specified type
        /// </summary>
        public static T Convert<T>(this string input) where T : struct
        {
            // The parse result is ignored: unparsable input gives default(T), for example 0 or
            // false.
            TryParse(input, out T result);
            return result;
        }

        #endregion
    }
}
