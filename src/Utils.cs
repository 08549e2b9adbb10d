/*
 * GetValue reads a header through the type's invariant converter, so "42" becomes 42L, returning
 * the default when missing or empty; IsDangerous flags only OutOfMemoryException.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace RestPad {
    public static class Extensions {
        public static T GetValue<T>(this WebHeaderCollection headers, string key, T defaultValue) {
            string value = headers[key];

            if (string.IsNullOrEmpty(value)) {
                return defaultValue;
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        public static bool IsDangerous(this Exception ex) {
            return ex is OutOfMemoryException;
        }
    }
}
