namespace eXport.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eXport.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AXT_LBT_EXT {
            get {
                return ResourceManager.GetString("AXT_LBT_EXT", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CancelDownload {
            get {
                object obj = ResourceManager.GetObject("CancelDownload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CERDISP_PROC_NAME {
            get {
                return ResourceManager.GetString("CERDISP_PROC_NAME", resourceCulture);
            }
        }
        
        internal static string Cestina_Culture {
            get {
                return ResourceManager.GetString("Cestina_Culture", resourceCulture);
            }
        }
        
        internal static string CHAR_FAIL {
            get {
                return ResourceManager.GetString("CHAR_FAIL", resourceCulture);
            }
        }
        
        internal static string CHAR_PASS {
            get {
                return ResourceManager.GetString("CHAR_PASS", resourceCulture);
            }
        }
        
        internal static string CHAR_STAR_FAIL {
            get {
                return ResourceManager.GetString("CHAR_STAR_FAIL", resourceCulture);
            }
        }
        
        internal static string CHAR_STAR_PASS {
            get {
                return ResourceManager.GetString("CHAR_STAR_PASS", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap cloud_connect_to {
            get {
                object obj = ResourceManager.GetObject("cloud_connect_to", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cloud_copy_file {
            get {
                object obj = ResourceManager.GetObject("cloud_copy_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cloud_disconnect {
            get {
                object obj = ResourceManager.GetObject("cloud_disconnect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cloud_lbt_directory_path {
            get {
                object obj = ResourceManager.GetObject("cloud_lbt_directory_path", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CM_icon {
            get {
                object obj = ResourceManager.GetObject("CM_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap connected32x32 {
            get {
                object obj = ResourceManager.GetObject("connected32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cross_no_border {
            get {
                object obj = ResourceManager.GetObject("cross_no_border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cross_no_border_small1 {
            get {
                object obj = ResourceManager.GetObject("cross_no_border_small1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CU_icon {
            get {
                object obj = ResourceManager.GetObject("CU_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Deutsch_Culture {
            get {
                return ResourceManager.GetString("Deutsch_Culture", resourceCulture);
            }
        }
        
        internal static string DEV_DATA_DIRECTORY {
            get {
                return ResourceManager.GetString("DEV_DATA_DIRECTORY", resourceCulture);
            }
        }
        
        internal static string DEVICE_CONFIG_FILEPATH {
            get {
                return ResourceManager.GetString("DEVICE_CONFIG_FILEPATH", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap download_files_from_server {
            get {
                object obj = ResourceManager.GetObject("download_files_from_server", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string English_Culture {
            get {
                return ResourceManager.GetString("English_Culture", resourceCulture);
            }
        }
        
        internal static string Espanol_Culture {
            get {
                return ResourceManager.GetString("Espanol_Culture", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap EVTARA_report_icon {
            get {
                object obj = ResourceManager.GetObject("EVTARA_report_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap excel_icon {
            get {
                object obj = ResourceManager.GetObject("excel_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EXPORT_LIMIT_DATABASE_FILEPATH {
            get {
                return ResourceManager.GetString("EXPORT_LIMIT_DATABASE_FILEPATH", resourceCulture);
            }
        }
        
        internal static string EXPORT_PROJECT_DATABASE_EXT {
            get {
                return ResourceManager.GetString("EXPORT_PROJECT_DATABASE_EXT", resourceCulture);
            }
        }
        
        internal static string EXPORT_TEMPPATH {
            get {
                return ResourceManager.GetString("EXPORT_TEMPPATH", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap fail_report {
            get {
                object obj = ResourceManager.GetObject("fail_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Finnish_Culture {
            get {
                return ResourceManager.GetString("Finnish_Culture", resourceCulture);
            }
        }
        
        internal static string Francaise_Culture {
            get {
                return ResourceManager.GetString("Francaise_Culture", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap fx_SM_icon {
            get {
                object obj = ResourceManager.GetObject("fx_SM_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap in_progress32x32 {
            get {
                object obj = ResourceManager.GetObject("in_progress32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap info_icon {
            get {
                object obj = ResourceManager.GetObject("info_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap info_icon_small {
            get {
                object obj = ResourceManager.GetObject("info_icon_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap info_report {
            get {
                object obj = ResourceManager.GetObject("info_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string INI_DeviceFileName {
            get {
                return ResourceManager.GetString("INI_DeviceFileName", resourceCulture);
            }
        }
        
        internal static string INI_DeviceFilePath {
            get {
                return ResourceManager.GetString("INI_DeviceFilePath", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ip_icon {
            get {
                object obj = ResourceManager.GetObject("ip_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Italiano_Culture {
            get {
                return ResourceManager.GetString("Italiano_Culture", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap J_Reporter_Report {
            get {
                object obj = ResourceManager.GetObject("J_Reporter_Report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Japanese_Culture {
            get {
                return ResourceManager.GetString("Japanese_Culture", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon JReporter_logo {
            get {
                object obj = ResourceManager.GetObject("JReporter_logo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string Korean_Culture {
            get {
                return ResourceManager.GetString("Korean_Culture", resourceCulture);
            }
        }
        
        internal static string LABEL_LIST_EXT {
            get {
                return ResourceManager.GetString("LABEL_LIST_EXT", resourceCulture);
            }
        }
        
        internal static string LBT_DeviceFileName {
            get {
                return ResourceManager.GetString("LBT_DeviceFileName", resourceCulture);
            }
        }
        
        internal static string LBT_DeviceFilePath {
            get {
                return ResourceManager.GetString("LBT_DeviceFilePath", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap LBT_fromto_diagram {
            get {
                object obj = ResourceManager.GetObject("LBT_fromto_diagram", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap loading_circle {
            get {
                object obj = ResourceManager.GetObject("loading_circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LongDatePattern {
            get {
                return ResourceManager.GetString("LongDatePattern", resourceCulture);
            }
        }
        
        internal static string MCV_OPEN_FILEPATH {
            get {
                return ResourceManager.GetString("MCV_OPEN_FILEPATH", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MPO_icon {
            get {
                object obj = ResourceManager.GetObject("MPO_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap null_img {
            get {
                object obj = ResourceManager.GetObject("null_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ofdr_icon {
            get {
                object obj = ResourceManager.GetObject("ofdr_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap offline32x32 {
            get {
                object obj = ResourceManager.GetObject("offline32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap otdr_icon {
            get {
                object obj = ResourceManager.GetObject("otdr_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pass_report {
            get {
                object obj = ResourceManager.GetObject("pass_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pdf_icon {
            get {
                object obj = ResourceManager.GetObject("pdf_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pm_icon {
            get {
                object obj = ResourceManager.GetObject("pm_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Polska_Culture {
            get {
                return ResourceManager.GetString("Polska_Culture", resourceCulture);
            }
        }
        
        internal static string Portugues_Culture {
            get {
                return ResourceManager.GetString("Portugues_Culture", resourceCulture);
            }
        }
        
        internal static string PROCTERM_PROC_NAME {
            get {
                return ResourceManager.GetString("PROCTERM_PROC_NAME", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Report_Device_Icon {
            get {
                object obj = ResourceManager.GetObject("Report_Device_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Report_Device_Icon1 {
            get {
                object obj = ResourceManager.GetObject("Report_Device_Icon1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RXPERT_FOLDER {
            get {
                return ResourceManager.GetString("RXPERT_FOLDER", resourceCulture);
            }
        }
        
        internal static string RXPERT_FOLDER2 {
            get {
                return ResourceManager.GetString("RXPERT_FOLDER2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap settings_report_format {
            get {
                object obj = ResourceManager.GetObject("settings_report_format", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Simplified_Chinese_Culture {
            get {
                return ResourceManager.GetString("Simplified_Chinese_Culture", resourceCulture);
            }
        }
        
        internal static string SOFTVER_FILEPATH {
            get {
                return ResourceManager.GetString("SOFTVER_FILEPATH", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap star_fail {
            get {
                object obj = ResourceManager.GetObject("star_fail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_fail_report {
            get {
                object obj = ResourceManager.GetObject("star_fail_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_fail_report_new {
            get {
                object obj = ResourceManager.GetObject("star_fail_report_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_fail_small {
            get {
                object obj = ResourceManager.GetObject("star_fail_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_pass {
            get {
                object obj = ResourceManager.GetObject("star_pass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_pass_report {
            get {
                object obj = ResourceManager.GetObject("star_pass_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_pass_report_new {
            get {
                object obj = ResourceManager.GetObject("star_pass_report_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap star_pass_small {
            get {
                object obj = ResourceManager.GetObject("star_pass_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sum_local {
            get {
                object obj = ResourceManager.GetObject("sum_local", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sum_remote {
            get {
                object obj = ResourceManager.GetObject("sum_remote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Svenska_Culture {
            get {
                return ResourceManager.GetString("Svenska_Culture", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Tick_no_border {
            get {
                object obj = ResourceManager.GetObject("Tick_no_border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Tick_no_border_small1 {
            get {
                object obj = ResourceManager.GetObject("Tick_no_border_small1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolbar_file_closeProject {
            get {
                object obj = ResourceManager.GetObject("toolbar_file_closeProject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolbar_help_update_check {
            get {
                object obj = ResourceManager.GetObject("toolbar_help_update_check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Traditional_Chinese_Culture {
            get {
                return ResourceManager.GetString("Traditional_Chinese_Culture", resourceCulture);
            }
        }
        
        internal static string Turkish_Culture {
            get {
                return ResourceManager.GetString("Turkish_Culture", resourceCulture);
            }
        }
        
        internal static string USB_DATA_DIRECTORY {
            get {
                return ResourceManager.GetString("USB_DATA_DIRECTORY", resourceCulture);
            }
        }
        
        internal static string USB_LBT_DIRECTORY {
            get {
                return ResourceManager.GetString("USB_LBT_DIRECTORY", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Wirexpert {
            get {
                object obj = ResourceManager.GetObject("Wirexpert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WIREXPERT_IND_TEST_EXT {
            get {
                return ResourceManager.GetString("WIREXPERT_IND_TEST_EXT", resourceCulture);
            }
        }
        
        internal static string WIREXPERT_SITE_DATABASE_EXT {
            get {
                return ResourceManager.GetString("WIREXPERT_SITE_DATABASE_EXT", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap wirexpert_vendor_logo {
            get {
                object obj = ResourceManager.GetObject("wirexpert_vendor_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string XSAVE_FILE_PATH {
            get {
                return ResourceManager.GetString("XSAVE_FILE_PATH", resourceCulture);
            }
        }
        
        internal static string XSAVE_PROC_NAME {
            get {
                return ResourceManager.GetString("XSAVE_PROC_NAME", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Zalronex_vender_logo {
            get {
                object obj = ResourceManager.GetObject("Zalronex_vender_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
