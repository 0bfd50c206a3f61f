namespace EvvoZa {
    /// <summary>
    ///   一個強型別的資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動由 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具 
    // 自動產生。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後
    // 重新執行 ResGen，以產生新的 .cs 檔。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Yellow {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Yellow() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvoZa.Yellow", typeof(Yellow).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   使用這個強類型資源類別的所有資源查閱執行
        ///   覆寫。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_CLOSE {
            get {
                object obj = ResourceManager.GetObject("YELLOW_CLOSE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_CLOSE_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_CLOSE_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_LOGO {
            get {
                object obj = ResourceManager.GetObject("YELLOW_LOGO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MAX {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MAX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MAX_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MAX_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MENU {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MENU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_menu_background {
            get {
                object obj = ResourceManager.GetObject("YELLOW_menu_background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MENU_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MENU_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MENU_TOOL {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MENU_TOOL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MIN {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MIN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_MIN_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_MIN_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_NORMAL {
            get {
                object obj = ResourceManager.GetObject("YELLOW_NORMAL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_NORMAL_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_NORMAL_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_OPINION {
            get {
                object obj = ResourceManager.GetObject("YELLOW_OPINION", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (位元圖) 的 System.Drawing.Bitmap 類型。
        /// </summary>
        internal static System.Drawing.Bitmap YELLOW_OPINION_OVER {
            get {
                object obj = ResourceManager.GetObject("YELLOW_OPINION_OVER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
