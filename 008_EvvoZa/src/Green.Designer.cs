namespace EvvoZa
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Green
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Green()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvoZa.Green", typeof(Green).Assembly);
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
        
        internal static System.Drawing.Bitmap GREEN_CLOSE {
            get {
                object obj = ResourceManager.GetObject("GREEN_CLOSE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_CLOSE_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_CLOSE_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GREEN_LOGO {
            get {
                object obj = ResourceManager.GetObject("GREEN_LOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_MAX {
            get {
                object obj = ResourceManager.GetObject("GREEN_MAX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_MAX_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_MAX_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GREEN_MENU {
            get {
                object obj = ResourceManager.GetObject("GREEN_MENU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_menu_background {
            get {
                object obj = ResourceManager.GetObject("GREEN_menu_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_MENU_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_MENU_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_MENU_TOOL {
            get {
                object obj = ResourceManager.GetObject("GREEN_MENU_TOOL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GREEN_MIN {
            get {
                object obj = ResourceManager.GetObject("GREEN_MIN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_MIN_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_MIN_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_NORMAL {
            get {
                object obj = ResourceManager.GetObject("GREEN_NORMAL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_NORMAL_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_NORMAL_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GREEN_OPINION {
            get {
                object obj = ResourceManager.GetObject("GREEN_OPINION", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GREEN_OPINION_OVER {
            get {
                object obj = ResourceManager.GetObject("GREEN_OPINION_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
