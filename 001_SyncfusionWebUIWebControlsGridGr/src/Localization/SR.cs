/*
 * Looks up localized strings and typed values by key from the resources tied to the SR type. Every
 * public getter first gets a per-thread SR through GetLoader, which builds a ResourceManager once
 * per thread, then asks that manager by key and culture. A null culture makes the manager use the
 * calling thread's current UI culture. Typed getters return the type's default when the stored
 * object has another type. The two attribute classes pass their category and description keys
 * through GetString, so property grids show translated text.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization
{
    using System;
    using System.Resources;
    using System.Globalization;

    // Class to access the string and object resources, represented
    // by the types Char, Double, String, Int32 and some others
    internal sealed class SR
    {
        /// <summary>
        /// These are resource keys, not display text; pass them to GetString to get the localized
        /// wording for the filter bar, pager and empty-grid message.
        /// </summary>
        internal const string
            FilterBarAll = "FilterBarAll",
            FilterBarCustom = "FilterBarCustom",
            FilterBarEmpty = "FilterBarEmpty",
            Page = "Page",
            PagingCaptionText = "PagingCaptionText",
            EmptyRecordsText = "EmptyRecordsText";

        // The resource manager that holds the string object resource
        private ResourceManager resources;

        // Threadsafe loader
        [ThreadStatic]
        private static SR loader;

        // Creates a new resource manager and uses the resource type as
        // basename for finding the .resource file
        private SR()
        {
            // The manager takes its base name and assembly from the runtime type, so the resources
            // must be embedded under SR's full type name in the same assembly.
            resources = new ResourceManager(this.GetType());
        }

        // (Overload) One of the get methods. It is same, except that culture is
        // specified.
        // culture-   ISO 639 2-letter code for language. ISO 3166 2-letter code
        //            for country/region.
        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            // The first lookup on a thread goes through GetLoader and creates that thread's
            // manager; later lookups on the thread reuse it.
            SR LoadedLoader = GetLoader();
            if (LoadedLoader == null)
                return null;

            try
            {
                string resourceValue = LoadedLoader.resources.GetString(name, culture);
                // Formatting happens only when there is at least one argument. A resource "Page
                // {0} of {1}" with args 2 and 5 becomes "Page 2 of 5", while an empty args array
                // returns the raw pattern with its placeholders, and a missing key returns null.
                if ((resourceValue != null) && (args != null) && (args.Length > 0))
                    return string.Format(resourceValue, args);

                return resourceValue;
            }
            catch (Exception)
            {
                // Any failure, such as a pattern with more placeholders than arguments, falls back
                // to the key itself. Only this overload catches; GetString(culture, name) lets
                // exceptions through.
                return name;
            }
        }

        // Standard get method. Returns the value stored with specified
        // keyword. Culture of the user's machine is used.
        // Example -
        // MyResourceLoader.GetString("welcome");
        public static string GetString(string name)
        {
            // Passing a null culture makes ResourceManager use the current UI culture of the
            // calling thread.
            return GetString((CultureInfo)null, name);
        }

        // (Overload) One of the Standard get methods.
        // Example -
        // MyResourceLoader.GetString("intro", ToString(), Size);
        // Might return "I'm a Integer with 4 bytes in size."
        public static string GetString(string name, params object[] args)
        {
            return GetString((CultureInfo)null, name, args);
        }

        // (Overload) One of the get methods. It is same, except that culture is
        // specified.
        // culture-   ISO 639 2-letter code for language. ISO 3166 2-letter code
        //            for country/region.
        public static string GetString(CultureInfo culture, string name)
        {
            SR LoadedLoader = GetLoader();
            if (LoadedLoader == null)
                return null;
            // No formatting and no catch happen here, so a missing key returns null.
            return LoadedLoader.resources.GetString(name, culture);
        }


        public static object GetObject(CultureInfo culture, string name)
        {
            SR LoadedLoader = GetLoader();
            if (LoadedLoader == null)
                return null;
            // Returns the stored object unconverted, so the caller must cast it; a missing key
            // gives null.
            return LoadedLoader.resources.GetObject(name, culture);
        }

        public static object GetObject(string name)
        {
            return GetObject((CultureInfo)null, name);
        }



        public static bool GetBoolean(CultureInfo culture, string name)
        {
            // False is returned both for a missing key and for a value of another type.
            bool returnValue = false;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                // The test needs an exact boxed Boolean, so a resource saved as the string "true"
                // still yields false.
                if (resourceObj is System.Boolean)
                    returnValue = (bool)resourceObj;
            }

            return returnValue;
        }

        public static bool GetBoolean(string name)
        {
            return GetBoolean((CultureInfo)null, name);
        }



        public static byte GetByte(CultureInfo culture, string name)
        {
            byte returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                if (resourceObj is System.Byte)
                    returnValue = (byte)resourceObj;
            }

            return returnValue;
        }

        public static byte GetByte(string name)
        {
            return GetByte((CultureInfo)null, name);
        }



        public static char GetChar(CultureInfo culture, string name)
        {
            // '\0' stands for both a missing key and a non-Char value.
            char returnValue = '\0';
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                if (resourceObj is System.Char)
                    returnValue = (char)resourceObj;
            }

            return returnValue;
        }

        public static char GetChar(string name)
        {
            return GetChar((CultureInfo)null, name);
        }



        public static double GetDouble(CultureInfo culture, string name)
        {
            double returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                if (resourceObj is System.Double)
                    returnValue = (double)resourceObj;
            }

            return returnValue;
        }

        public static double GetDouble(string name)
        {
            return GetDouble((CultureInfo)null, name);
        }



        public static float GetFloat(CultureInfo culture, string name)
        {
            float returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                // Only a boxed Single passes, so a Double resource such as 1.5 returns 0 here;
                // GetDouble reads it.
                if (resourceObj is System.Single)
                    returnValue = (float)resourceObj;
            }

            return returnValue;
        }

        public static float GetFloat(string name)
        {
            return GetFloat((CultureInfo)null, name);
        }


        public static int GetInt(string name)
        {
            return GetInt((CultureInfo)null, name);
        }

        public static int GetInt(CultureInfo culture, string name)
        {
            int returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                // Only an exact boxed Int32 matches; a value stored as Int64 or as the text "42"
                // gives 0, not a converted number.
                if (resourceObj is System.Int32)
                    returnValue = (int)resourceObj;
            }

            return returnValue;
        }



        public static long GetLong(string name)
        {
            return GetLong((CultureInfo)null, name);
        }

        public static long GetLong(CultureInfo culture, string name)
        {
            long returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                // A resource stored as Int32 5 is not an Int64 when boxed, so GetLong returns 0
                // for it rather than 5.
                if (resourceObj is System.Int64)
                    returnValue = (long)resourceObj;
            }

            return returnValue;
        }



        public static short GetShort(CultureInfo culture, string name)
        {
            short returnValue = 0;
            SR LoadedLoader = GetLoader();
            if (LoadedLoader != null)
            {
                object resourceObj = LoadedLoader.resources.GetObject(name, culture);
                if (resourceObj is System.Int16)
                    returnValue = (short)resourceObj;
            }

            return returnValue;
        }

        public static short GetShort(string name)
        {
            return GetShort((CultureInfo)null, name);
        }


        // The logic for creating the resource manager
        private static SR GetLoader()
        {
            // The loader field is ThreadStatic, so each thread sees its own field and builds its
            // own SR and ResourceManager on its first call.
            lock (typeof(SR))
            {
                if (loader == null)
                    loader = new SR();

                return loader;
            }
        }

    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class SRCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public SRCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// CategoryAttribute calls this when Category is first read, so the key passed to the
        /// constructor is shown as its localized text.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class SRDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// Set on the first read, so the key is looked up only once and later reads return the
        /// cached text.
        /// </summary>
        private bool replaced;

        public SRDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            get
            {
                if (!replaced)
                {
                    replaced = true;
                    // DescriptionValue replaces the key given to the constructor, so
                    // base.Description from now on returns the localized text, or null if the key
                    // is missing.
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
