/*
 * Lazily makes one ResourceManager for the assembly's embedded Properties.Resources table and
 * keeps it in a static field; Culture holds a culture that stays null until set.
 */
using System.Resources;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Torveto.Lib.Windows.CCCR.Properties
{
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        static ResourceManager resourceMan;
        static CultureInfo resourceCulture;

        internal Resources() {}
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager   {get {
                    if (object.ReferenceEquals(resourceMan, null)) {
                        // The base name must match the embedded resource's full name, so moving
                        // the namespace or renaming the file breaks lookups.
                        ResourceManager temp = new ResourceManager("Torveto.Lib.Windows.CCCR.Properties.Resources", typeof(Resources).Assembly);
                        resourceMan = temp;
        }     return resourceMan;
    }    }    [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture   {get {  return resourceCulture;
    }      set {resourceCulture = value;
    }    }
    }
}
