namespace EvvoZa
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Red
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Red()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvoZa.Red", typeof(Red).Assembly);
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
        
        internal static System.Drawing.Bitmap RED_CLOSE {
            get {
                object obj = ResourceManager.GetObject("RED_CLOSE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_CLOSE_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_CLOSE_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RED_LOGO {
            get {
                object obj = ResourceManager.GetObject("RED_LOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_MAX {
            get {
                object obj = ResourceManager.GetObject("RED_MAX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_MAX_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_MAX_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RED_MENU {
            get {
                object obj = ResourceManager.GetObject("RED_MENU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_menu_background {
            get {
                object obj = ResourceManager.GetObject("RED_menu_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_MENU_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_MENU_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_MENU_TOOL {
            get {
                object obj = ResourceManager.GetObject("RED_MENU_TOOL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RED_MIN {
            get {
                object obj = ResourceManager.GetObject("RED_MIN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_MIN_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_MIN_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_NORMAL {
            get {
                object obj = ResourceManager.GetObject("RED_NORMAL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_NORMAL_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_NORMAL_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RED_OPINION {
            get {
                object obj = ResourceManager.GetObject("RED_OPINION", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RED_OPINION_OVER {
            get {
                object obj = ResourceManager.GetObject("RED_OPINION_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
