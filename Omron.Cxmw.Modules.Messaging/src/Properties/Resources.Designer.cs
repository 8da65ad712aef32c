namespace Omron.Cxmw.Modules.Messaging.Properties
{
    /// <summary>
    /// Strongly typed access to the strings of Resources.resx (the errors of ConnectionFactory).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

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
                    resourceMan = new global::System.Resources.ResourceManager("Omron.Cxmw.Modules.Messaging.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ErrorInstall
        {
            get { return ResourceManager.GetString("ErrorInstall", resourceCulture); }
        }

        internal static string ErrorNoScheme
        {
            get { return ResourceManager.GetString("ErrorNoScheme", resourceCulture); }
        }

        internal static string ErrorNoSupport
        {
            get { return ResourceManager.GetString("ErrorNoSupport", resourceCulture); }
        }
    }
}
