namespace DigiBook.Properties {
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DigiBook.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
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
        
        internal static System.Drawing.Bitmap icon_01_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_01_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_01_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_01_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_01_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_01_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_02_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_02_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_02_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_02_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_02_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_02_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_03_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_03_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_03_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_03_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_03_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_03_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_04_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_04_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_04_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_04_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_04_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_04_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_05_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_05_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_05_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_05_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_05_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_05_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_06_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_06_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_06_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_06_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_06_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_06_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_07_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_07_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_07_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_07_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_07_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_07_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_08_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_08_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_08_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_08_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_08_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_08_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_09_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_09_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_09_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_09_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_09_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_09_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_10_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_10_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_10_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_10_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_10_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_10_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_11_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_11_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_11_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_11_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_11_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_11_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_12_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_12_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_12_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_12_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_12_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_12_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_13_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_13_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_13_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_13_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_13_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_13_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_14_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_14_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_14_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_14_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_14_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_14_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_15_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_15_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_15_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_15_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_15_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_15_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_16_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_16_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_16_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_16_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_16_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_16_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_17_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_17_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_17_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_17_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_17_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_17_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_18_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_18_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_18_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_18_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_18_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_18_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Answer_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Answer_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Answer_over_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Answer_over_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Answer_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Answer_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_audio_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_audio_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_bookshelf_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_bookshelf_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_bookshelf_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_bookshelf_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_close_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_close_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_close_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_close_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_close_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_close_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_contents_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_contents_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_contents_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_contents_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_contents_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_contents_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_data_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_data_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Emoticon_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Emoticon_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Emoticon_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Emoticon_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Emoticon_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Emoticon_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_excel_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_excel_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_export_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_export_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_eye_normal_01_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_eye_normal_01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_eye_normal_02_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_eye_normal_02_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_fx_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_fx_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_fx_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_fx_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_fx_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_fx_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_homework_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_homework_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_huifu_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_huifu_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_huifu_over_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_huifu_over_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_huifu_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_huifu_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_import_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_import_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Key_normal_01_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Key_normal_01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_list_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_list_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_list_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_list_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_list_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_list_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Maximization_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Maximization_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Maximization_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Maximization_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Maximization_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Maximization_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_minimize_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_minimize_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_minimize_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_minimize_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_minimize_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_minimize_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Open_01_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Open_01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Open_normal02_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Open_normal02_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_personal_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_personal_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_personal_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_personal_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_pic_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_pic_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_pic_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_pic_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_pic_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_pic_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_picture_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_picture_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_ppt_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_ppt_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_problem_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_problem_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_reduction_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_reduction_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_reduction_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_reduction_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_reduction_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_reduction_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_right_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_right_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_screen_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_screen_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_screen_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_screen_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_screen_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_screen_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Setup_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Setup_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Setup_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Setup_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Setup_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Setup_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_Stop_01_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_Stop_01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_task_click_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_task_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_task_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_task_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_trash_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_trash_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_User_normal_01_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_User_normal_01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_video_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_video_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_word_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_word_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_wrong_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_wrong_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_xin_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_xin_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_xin_over_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_xin_over_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_xin_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_xin_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_zan_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_zan_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_zan_over_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_zan_over_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_zan_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_zan_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_zhu_s1 {
            get {
                object obj = ResourceManager.GetObject("icon_zhu_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_add_s1 {
            get {
                object obj = ResourceManager.GetObject("img_add_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_ask_s1 {
            get {
                object obj = ResourceManager.GetObject("img_ask_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_bookrack_bg {
            get {
                object obj = ResourceManager.GetObject("img_bookrack_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_botton01_s1 {
            get {
                object obj = ResourceManager.GetObject("img_botton01_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_botton02_s1 {
            get {
                object obj = ResourceManager.GetObject("img_botton02_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_circle_click_s1 {
            get {
                object obj = ResourceManager.GetObject("img_circle_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_circle_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("img_circle_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_complete_s1 {
            get {
                object obj = ResourceManager.GetObject("img_complete_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_delete_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("img_delete_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_delete_upon_s1 {
            get {
                object obj = ResourceManager.GetObject("img_delete_upon_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_dot_click_s1 {
            get {
                object obj = ResourceManager.GetObject("img_dot_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_dot_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("img_dot_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_error_s1 {
            get {
                object obj = ResourceManager.GetObject("img_error_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_head_s1 {
            get {
                object obj = ResourceManager.GetObject("img_head_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_hook_click_s1 {
            get {
                object obj = ResourceManager.GetObject("img_hook_click_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_hook_click02_s1 {
            get {
                object obj = ResourceManager.GetObject("img_hook_click02_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_hook_normal_s1 {
            get {
                object obj = ResourceManager.GetObject("img_hook_normal_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_hook_normal02_s1 {
            get {
                object obj = ResourceManager.GetObject("img_hook_normal02_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_login_bg {
            get {
                object obj = ResourceManager.GetObject("img_login_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_logo_s1 {
            get {
                object obj = ResourceManager.GetObject("img_logo_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_new_s1 {
            get {
                object obj = ResourceManager.GetObject("img_new_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_news_s1 {
            get {
                object obj = ResourceManager.GetObject("img_news_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_shadow_s1 {
            get {
                object obj = ResourceManager.GetObject("img_shadow_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_share_s1 {
            get {
                object obj = ResourceManager.GetObject("img_share_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_task_s1 {
            get {
                object obj = ResourceManager.GetObject("img_task_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap img_top_bg {
            get {
                object obj = ResourceManager.GetObject("img_top_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LoginUrl {
            get {
                return ResourceManager.GetString("LoginUrl", resourceCulture);
            }
        }
        
        internal static string lantevan_client_id {
            get {
                return ResourceManager.GetString("lantevan_client_id", resourceCulture);
            }
        }
        
        internal static string lantevan_product_id {
            get {
                return ResourceManager.GetString("lantevan_product_id", resourceCulture);
            }
        }
    }
}
