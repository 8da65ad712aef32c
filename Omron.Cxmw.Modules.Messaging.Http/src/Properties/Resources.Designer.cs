namespace Omron.Cxmw.Modules.Messaging.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Omron.Cxmw.Modules.Messaging.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ErrorCannotUseGetMethod
        {
            get
            {
                return ResourceManager.GetString("ErrorCannotUseGetMethod", resourceCulture);
            }
        }

        internal static string ErrorClosed
        {
            get
            {
                return ResourceManager.GetString("ErrorClosed", resourceCulture);
            }
        }

        internal static string ErrorConnetcted
        {
            get
            {
                return ResourceManager.GetString("ErrorConnetcted", resourceCulture);
            }
        }

        internal static string ErrorLengthIsNotMatch
        {
            get
            {
                return ResourceManager.GetString("ErrorLengthIsNotMatch", resourceCulture);
            }
        }

        internal static string ErrorLicense
        {
            get
            {
                return ResourceManager.GetString("ErrorLicense", resourceCulture);
            }
        }

        internal static string ErrorNoBaseAddress
        {
            get
            {
                return ResourceManager.GetString("ErrorNoBaseAddress", resourceCulture);
            }
        }

        internal static string ErrorReleasedSocket
        {
            get
            {
                return ResourceManager.GetString("ErrorReleasedSocket", resourceCulture);
            }
        }

        internal static string ErrorStreamIsOpen
        {
            get
            {
                return ResourceManager.GetString("ErrorStreamIsOpen", resourceCulture);
            }
        }

        internal static string ErrorTrial
        {
            get
            {
                return ResourceManager.GetString("ErrorTrial", resourceCulture);
            }
        }
    }
}
