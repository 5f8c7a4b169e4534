/*
 * Collects the names of the CefMethods enum and checks incoming method names against them without
 * regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DigiBook.Entity
{
    public class CefMethod
    {
        public List<string> MethodList = new List<string>();

        public CefMethod()
        {
            // The names are lowercased once here, so a lowercased name can be tested against the
            // list; OpenMediaPlayer is stored as openmediaplayer.
            MethodList = GetList().ToList().ConvertAll(d => d.ToLower());
        }

        public static bool IsMatch(CefMethods targetMethod, string methodName)
        {
            return targetMethod.ToString().ToLower().Equals(methodName.ToLower());
        }
        public static IEnumerable<string> GetList()
        {
            return System.Enum.GetNames(typeof(CefMethods)).ToList();
        }
        public enum CefMethods
        {
            CloseWindow,
            MaxmizeWindow,
            OpenMediaPlayer,
            CloseMediaPlayer,
            isPreview
        }
    }
}
