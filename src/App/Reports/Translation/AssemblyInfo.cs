using System;
using System.Reflection;
using Bindings;

namespace App.Reports.Translation
{
    public static class AssemblyInfo
    {
        /// <summary>
        /// The placeholders {0} to {3} receive major, minor, build and revision in invariant
        /// culture. For example, "{0}.{1}" gives "1.2" for version 1.2.3.4.
        /// </summary>
        public static string FormatVersion(string format)
        {
            if (format == null)
            {
                throw new ArgumentNullException(Messages2.fld());
            }

            var name = Assembly.GetExecutingAssembly().GetName();
            return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, format, name.Version.Major,
                name.Version.Minor, name.Version.Build, name.Version.Revision);
        }

        /// <summary>
        /// This is read once when the type is initialised. The assembly must carry the attribute,
        /// or the first use of the class fails.
        /// </summary>
        private static readonly string company = ReadCompany();

        [System.Runtime.CompilerServices.SpecialName]
        public static string Company()
        {
            return company;
        }

        private static string ReadCompany()
        {
            return ((AssemblyCompanyAttribute) Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(),
                typeof(AssemblyCompanyAttribute))).Company;
        }

        private static readonly string copyright = ReadCopyright();

        [System.Runtime.CompilerServices.SpecialName]
        public static string Copyright()
        {
            return copyright;
        }

        private static string ReadCopyright()
        {
            return ((AssemblyCopyrightAttribute) Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(),
                typeof(AssemblyCopyrightAttribute))).Copyright;
        }
    }
}
